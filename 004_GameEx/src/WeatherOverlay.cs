/*
 * Fetches current weather for one location from a web service, cuts the needed values out of the
 * response text, and draws them either as a centered card or as a small fading badge. Both draw
 * methods call FetchWeather on first use and again once more than 30 minutes have passed since
 * lastFetch, so a caller only needs to draw each frame. The parsed values live in string fields
 * shared by the draw methods, and hasData says whether they are usable. The icon image is loaded
 * lazily from iconFolder when iconCode changes, and loadedIcon records which code was last tried.
 */
using System;
using UnityEngine;
using ImageView = PageImage;
using TextDrawer = TextPainter;

internal sealed class WeatherOverlay
{
    string loadedIcon = "";
    string lastResult;

    public WeatherOverlay(GraphicsContext graphics, string location, TextDrawer textDrawer, bool metric, string iconPath)
    {
        this.graphics = graphics;
        this.textDrawer = textDrawer;

        // Falls back to London when the check against an empty string returns 0.
        if (StringUtil.a(location, "", false) == 0) location = "London";
        this.location = location;

        fadeLevel = 0;

        useMetric = metric;
        iconFolder = iconPath;
        // Appends "/" unless the piece taken by PathUtil.a(iconFolder, 1) is already "/" or "\\",
        // so the draw methods can append iconCode + ".png" directly. The & and | operators
        // evaluate every operand.
        if (PathUtil.b(iconFolder) > 2 & !(StringUtil.a(PathUtil.a(iconFolder, 1), "/", false) == 0 | StringUtil.a(PathUtil.a(iconFolder, 1), "\\", false) == 0)) iconFolder = iconFolder + "/";
    }

    /// <summary>
    /// loadedIcon is left unchanged, so the draw methods will not reload the same icon after this
    /// call; a new image is loaded only when iconCode changes.
    /// </summary>
    public void ReleaseIcon()
    {
        if (icon != null)
        {
            icon.ReleaseResources();
            icon = null;
        }
    }

    /// <summary>
    /// DateTime.MinValue marks that no request has been made, which skips the throttle on the first
    /// call.
    /// </summary>
    DateTime lastRequest = DateTime.MinValue;
    public void FetchWeather()
    {
        // Stamped first, in milliseconds since startup, so the 30-minute timer in the draw methods
        // restarts even when this call is throttled, skipped or fails.
        lastFetch = Convert.ToInt32(Time.realtimeSinceStartup * 1000);

        // requestFailed is only ever set to true in this class, so after one failure later calls
        // just refresh lastFetch.
        if (!requestFailed)
        {
            if (DateTime.Compare(lastRequest, DateTime.MinValue) != 0)
            {
                var cur = PathUtil.cui();
                // When the value computed from the current time and lastRequest has magnitude
                // below 40, no request is made and the previous parsed values are kept.
                if (Math.Abs(PathUtil.a(8, cur, lastRequest, 1, 1)) < 40) return;
            }

            // Recorded before the request, so a failed request still counts toward the throttle.
            lastRequest = PathUtil.cui();

            string apiKey = "YOUR_OPENWEATHERMAP_API_KEY";


            try
            {
                if (useMetric)
                    response = GraphicsContext.a(AppState.be.a("Weather", "ServiceURL", "https://api.openweathermap.org/data/2.5/weather") + "?q=" + location + "&units=metric&appid=" + apiKey);
                else
                    response = GraphicsContext.a(AppState.be.a("Weather", "ServiceURL", "https://api.openweathermap.org/data/2.5/weather") + "?q=" + location + "&units=imperial&appid=" + apiKey);
            }
            catch (Exception exc)
            {
                // A failed request clears hasData, so both draw methods stop showing the old
                // values.
                ErrorLog.a(exc);
                requestFailed = true;
                hasData = false;
                ErrorLog.a();
                return;
            }
            response = PathUtil.a(response, PathUtil.a(34), "");

            // Each value is cut from the text after the colon following its key up to the next
            // delimiter. For the name key, a search result of 0 is treated as not found and marks
            // the request failed.
            int start = PathUtil.a(response, "name:");
            if (start == 0) { requestFailed = true; hasData = false; return; }
            start = PathUtil.a(start, response, ":");
            if (start == 0) { requestFailed = true; hasData = false; return; }
            start++;
            int end = PathUtil.a(start, response, ",");
            cityName = PathUtil.c(PathUtil.a(response, start, end - start));

            start = PathUtil.a(response, "temp:");
            start = PathUtil.a(start, response, ":"); start++;
            end = PathUtil.a(start, response, ",");
            // GetFileNameWithoutExtension drops the last dot and what follows, so a value such as
            // 12.7 becomes 12, a truncation rather than rounding.
            temperature = System.IO.Path.GetFileNameWithoutExtension(PathUtil.c(PathUtil.a(response, start, end - start)));

            start = PathUtil.a(response, "feels_like:");
            start = PathUtil.a(start, response, ":"); start++;
            end = PathUtil.a(start, response, ",");
            feelsLike = System.IO.Path.GetFileNameWithoutExtension(PathUtil.c(PathUtil.a(response, start, end - start)));

            start = PathUtil.a(response, "main:");
            start = PathUtil.a(start, response, ":"); start++;
            end = PathUtil.a(start, response, ",");
            description = PathUtil.c(PathUtil.a(response, start, end - start));

            start = PathUtil.a(response, "humidity:");
            start = PathUtil.a(start, response, ":"); start++;
            // These values may be followed by a closing brace instead of a comma, so the end is
            // whichever of the two is found first.
            if (PathUtil.a(start, response, "}") < PathUtil.a(start, response, ","))
                end = PathUtil.a(start, response, "}");
            else
                end = PathUtil.a(start, response, ",");
            humidity = PathUtil.c(PathUtil.a(response, start, end - start));

            start = PathUtil.a(response, "speed:");
            start = PathUtil.a(start, response, ":"); start++;
            if (PathUtil.a(start, response, "}") < PathUtil.a(start, response, ","))
                end = PathUtil.a(start, response, "}");
            else
                end = PathUtil.a(start, response, ",");
            // wind becomes the speed, a comma and space, then the value of the deg key with the
            // suffix from PathUtil.a(176).
            wind = PathUtil.c(PathUtil.a(response, start, end - start)) + ", ";

            start = PathUtil.a(response, "deg:");
            start = PathUtil.a(start, response, ":"); start++;
            if (PathUtil.a(start, response, "}") < PathUtil.a(start, response, ","))
                end = PathUtil.a(start, response, "}");
            else
                end = PathUtil.a(start, response, ",");
            wind += PathUtil.c(PathUtil.a(response, start, end - start)) + PathUtil.a(176);

            start = PathUtil.a(response, "icon:");
            start = PathUtil.a(start, response, ":"); start++;
            if (PathUtil.a(start, response, "}") < PathUtil.a(start, response, ","))
                end = PathUtil.a(start, response, "}");
            else
                end = PathUtil.a(start, response, ",");
            iconCode = PathUtil.c(PathUtil.a(response, start, end - start));

            // Data counts as usable only when both temperature and iconCode pass the check against
            // an empty string; otherwise hasData is cleared.
            if (StringUtil.a(temperature, "", false) != 0 & StringUtil.a(iconCode, "", false) != 0)
            {
                hasData = true;
                // A change in temperature or icon resets iconOpacity to 0, so DrawIconBadge fades
                // the badge in again from transparent.
                if (StringUtil.a(temperature + iconCode, lastResult, false) != 0) iconOpacity = 0;
                lastResult = temperature + iconCode;
            }
            else hasData = false;
        }
    }

    public void a(int x, int y, int size, string message) => DrawCard(x, y, size, message);

    public void DrawCard(int x, int y, int size, string message)
    {
        if (this.graphics.csx())
        {
            // A lastFetch of 0 means no fetch yet; after that a refetch happens once more than 30
            // × 60 × 1000 = 1,800,000 ms have passed. Errors are logged so drawing goes on with
            // the old values.
            if (lastFetch == 0) try { FetchWeather(); } catch (Exception e) { ErrorLog.a(e); ErrorLog.a(); }
            if (Convert.ToInt32(Time.realtimeSinceStartup * 1000) - lastFetch > 30 * 60 * 1000) try { FetchWeather(); } catch (Exception e) { ErrorLog.a(e); ErrorLog.a(); }


            this.graphics.n = true;

            // The x, y and size arguments are overwritten: the card is laid out from the graphics
            // dimensions alone.
            int w = Convert.ToInt32(this.graphics.c() / 2.0);
            if (this.graphics.c() > this.graphics.b()) w = Convert.ToInt32(this.graphics.b() / 2.2);


            // The card is four rows of 1, 4, 2 and 2 times size, each followed by a gap of a tenth
            // of size, about 9.4 × size. Starting from w / 4 that usually exceeds w, so the loop
            // shrinks size by 2 until h fits. Example: w = 400 gives size 100 and h 940; at 44 h
            // is 412, at 42 it is 394, so size ends at 42.
            size = Convert.ToInt32(w / 4.0);
            int h = 0;
            h += size;
            h += Convert.ToInt32(size * 0.1);
            h += (size) * 4;
            h += Convert.ToInt32(size * 0.1);
            h += (size) * 2;
            h += Convert.ToInt32(size * 0.1);
            h += (size) * 2;
            h += Convert.ToInt32(size * 0.1);

            while (h > w)
            {
                size = size - 2;

                h = 0;
                h += size;
                h += Convert.ToInt32(size * 0.1);
                h += (size) * 4;
                h += Convert.ToInt32(size * 0.1);
                h += (size) * 2;
                h += Convert.ToInt32(size * 0.1);
                h += (size) * 2;
                h += Convert.ToInt32(size * 0.1);
            }


            y = Convert.ToInt32(this.graphics.c() / 2.0) - Convert.ToInt32(h / 2.0);
            // Centers a block 18 × size wide on half of graphics.b() and the card height h on half
            // of graphics.c().
            x = Convert.ToInt32(this.graphics.b() / 2.0) - Convert.ToInt32((size * 18) / 2.0);

            if (hasData == false)
            {
                // Without data only the caller's message is shown, in place of the rows.
                this.textDrawer.a(message, x, y, size, 255);
            }
            else
            {
                int tw = this.textDrawer.a(cityName, x, y, size, false, 255);

                y += (size) * 1;
                y += Convert.ToInt32(size * 0.1);

                // loadedIcon is updated before loading, so a missing or failing icon file is tried
                // once per iconCode rather than on every draw; the old image is released first.
                if (StringUtil.a(iconCode, this.loadedIcon, false) != 0)
                {
                    this.loadedIcon = iconCode;

                    if (icon != null)
                    {
                        icon.ReleaseResources();
                        icon = null;
                    }

                    try { if (System.IO.File.Exists(iconFolder + iconCode + ".png")) icon = new ImageView(iconFolder + iconCode + ".png", this.graphics); }
                    catch (Exception e) { ErrorLog.a(e); ErrorLog.a(); }
                }

                if (icon != null) icon.DrawRectF(new System.Drawing.Rectangle(x, y, size * 4, size * 4), 255);

                // The right column starts one size past the 4 × size icon square, at x + 5 × size.
                int rtx = x + size * 4;
                rtx += Convert.ToInt32(size * 1.0);

                // Passed size × 4, matching the icon row's height.
                tw = this.textDrawer.a(temperature + PathUtil.a(176), rtx, y, (float)(size * 4), false, 255);
                y += size * 4;
                y += Convert.ToInt32(size * 0.1);


                tw = this.textDrawer.a(description, x, y, size, false, 255);
                tw = this.textDrawer.a("Feels Like " + feelsLike + PathUtil.a(176), rtx, y, size, false, 255);

                y += size * 2;
                y += Convert.ToInt32(size * 0.1);

                tw = this.textDrawer.a("Wind", x, y, size, false, 255);

                int ty = y + size;
                ty += Convert.ToInt32(size * 0.05);
                tw = this.textDrawer.a(wind, x, ty, size, false, 255);

                // Humidity is placed 1.5 × size past the value returned from drawing the wind
                // text, so its position follows the wind string.
                rtx = x + tw + Convert.ToInt32(size * 1.5);

                tw = this.textDrawer.a("Humidity", rtx, y, size, false, 255);
                tw = this.textDrawer.a(humidity + "%", rtx, ty, size, false, 255);
            }
        }
    }

    int fadeLevel = 0;
    int iconOpacity = 0;

    /// <summary>
    /// Unlike DrawCard, the fetch checks here run even when graphics.csx() returns false. Each call
    /// raises fadeLevel and iconOpacity by 3, capped at 255, so a fade from 0 completes after 85
    /// calls.
    /// </summary>
    public void DrawIconBadge(bool visible, int x, int y, int size, bool showIcon, System.Drawing.Color color)
    {
        if (lastFetch == 0) try { FetchWeather(); } catch (Exception ex) { ErrorLog.a(ex); ErrorLog.a(); }
        if (Convert.ToInt32(Time.realtimeSinceStartup * 1000) - lastFetch > 30 * 60 * 1000) try { FetchWeather(); } catch (Exception ex) { ErrorLog.a(ex); ErrorLog.a(); }

        if (hasData & this.graphics.csx())
        {
            this.graphics.n = true;

            if (fadeLevel < 255) { fadeLevel = fadeLevel + 3; if (fadeLevel > 255) fadeLevel = 255; }
            if (iconOpacity < 255) { iconOpacity = iconOpacity + 3; if (iconOpacity > 255) iconOpacity = 255; }

            if (showIcon)
            {
                if (StringUtil.a(iconCode, loadedIcon, false) != 0)
                {
                    loadedIcon = iconCode;

                    if (icon != null)
                    {
                        icon.ReleaseResources();
                        icon = null;
                    }

                    try { if (System.IO.File.Exists(iconFolder + iconCode + ".png")) icon = new ImageView(iconFolder + iconCode + ".png", this.graphics); }
                    catch (Exception ex) { ErrorLog.a(ex); ErrorLog.a(); }
                }

                // The icon square's side is 2 × size plus a tenth of size: size 20 gives 42, and
                // the temperature then starts at x + 42 with 1.1 × size, which is 22.
                if (icon != null) icon.DrawRectF(new System.Drawing.Rectangle(x, y, size + Convert.ToInt32(size * 0.1) + size, size + Convert.ToInt32(size * 0.1) + size), (byte)iconOpacity);

                this.textDrawer.a(temperature + PathUtil.a(176), x + size + Convert.ToInt32(size * 0.1) + size, y + 2, Convert.ToInt32(size * 1.1), false, this.graphics.a((byte)iconOpacity));
            }
            else
            {
                this.textDrawer.a(temperature + PathUtil.a(176), x, y + 2, size, false, this.graphics.a((byte)iconOpacity));
            }
        }
    }


    GraphicsContext graphics;
    TextDrawer textDrawer;

    string location;
    string cityName;
    bool hasData;
    bool requestFailed;

    string response;
    string temperature;
    string feelsLike;
    string description;
    string wind;
    string humidity;
    string iconCode;

    ImageView icon = null;
    bool useMetric;
    string iconFolder;
    /// <summary>
    /// Milliseconds since startup of the last FetchWeather call; 0 means none has run yet.
    /// </summary>
    int lastFetch = 0;


}
