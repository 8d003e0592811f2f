using System;
using System.Drawing;
using System.IO;
using System.Net;

/// <summary>
/// The weather page's card (CommandHub.k; view 1170 draws it through a, the menus list the page while it exists):
/// the conditions of one city, fetched from the weather service every 30 minutes, and the icon of iconFolder that
/// names them, drawn through the renderer CommandHub.c. The port file WeatherOverlay.cs's card, on this renderer.
/// </summary>
internal sealed class WeatherCard
{
    readonly string location;
    readonly bool useMetric;
    readonly string iconFolder;
    string cityName, temperature, feelsLike, description, wind, humidity, iconCode, loadedIcon = "";
    bool hasData, requestFailed;
    int lastFetch;
    DateTime lastRequest = DateTime.MinValue;
    PageImage icon;

    /// <summary>The card of location ("London" when empty), in metric or imperial units, with the icons of iconPath.</summary>
    public WeatherCard(string location, bool metric, string iconPath)
    {
        this.location = StringCompare.a(location, "", false) == 0 ? "London" : location;
        useMetric = metric;
        iconFolder = iconPath;
        // Icon paths are iconFolder + iconCode + ".png", so the folder ends in a separator.
        if (StringUtil.ai(iconFolder) > 2 & !(StringUtil.au(iconFolder, 1) == "/" | StringUtil.au(iconFolder, 1) == "\\"))
            iconFolder = iconFolder + "/";
    }

    /// <summary>Fetches the conditions; a failed request leaves the card on its message from then on.</summary>
    void FetchWeather()
    {
        // Every attempt restarts the 30-minute timer, a throttled or failed one too.
        lastFetch = Environment.TickCount;
        if (requestFailed)
            return;
        if (DateTime.Compare(lastRequest, DateTime.MinValue) != 0 && Math.Abs(StringUtil.bp(8, StringUtil.bt(), lastRequest, 1, 1)) < 40)
            return;
        lastRequest = StringUtil.bt();
        string response;
        try
        {
            using (WebClient client = new WebClient())
                response = client.DownloadString("https://api.openweathermap.org/data/2.5/weather?q=" + location + (useMetric ? "&units=metric" : "&units=imperial") + "&appid=YOUR_OPENWEATHERMAP_API_KEY");
        }
        catch (Exception exc)
        {
            FileHelper.h("Weather: " + exc.Message);
            requestFailed = true;
            hasData = false;
            return;
        }
        response = StringUtil.@as(response, StringUtil.v(34), "");
        if (StringUtil.af(response, "name:") == 0)
        {
            requestFailed = true;
            hasData = false;
            return;
        }
        cityName = Value(response, "name:", false);
        // The decimals are dropped: "21.37" gives "21".
        temperature = Path.GetFileNameWithoutExtension(Value(response, "temp:", false));
        feelsLike = Path.GetFileNameWithoutExtension(Value(response, "feels_like:", false));
        description = Value(response, "main:", false);
        humidity = Value(response, "humidity:", true);
        wind = Value(response, "speed:", true) + ", " + Value(response, "deg:", true) + StringUtil.v(176);
        iconCode = Value(response, "icon:", true);
        hasData = StringCompare.a(temperature, "", false) != 0 & StringCompare.a(iconCode, "", false) != 0;
    }

    /// <summary>The value after key in the flattened reply, up to the next "," (or "}" when lastInObject and it comes first).</summary>
    static string Value(string response, string key, bool lastInObject)
    {
        int start = StringUtil.ae(Math.Max(1, StringUtil.af(response, key)), response, ":") + 1;
        int end = StringUtil.ae(start, response, ",");
        if (lastInObject && StringUtil.ae(start, response, "}") < end)
            end = StringUtil.ae(start, response, "}");
        return end > start ? StringUtil.ba(StringUtil.aq(response, start, end - start)) : "";
    }

    /// <summary>
    /// Draws the card centred on the screen, sized to half its height (x, y and size are worked out anew), at the
    /// renderer's card alpha cll: the city, the icon with the temperature, the conditions, wind and humidity, or
    /// message while there are no conditions.
    /// </summary>
    public void a(int x, int y, int size, string message)
    {
        MediaEngine engine = CommandHub.c;
        if (engine == null || !engine.ag())
            return;
        if (lastFetch == 0 || Environment.TickCount - lastFetch > 30 * 60 * 1000)
            FetchWeather();
        int w = Convert.ToInt32(AppState.fc / 2.0);
        if (AppState.fc > AppState.fd)
            w = Convert.ToInt32(AppState.fd / 2.2);
        // The card is 9 rows and 4 gaps of a tenth: size steps down from a quarter of w until it fits in w.
        size = Convert.ToInt32(w / 4.0) + 2;
        int h;
        do
        {
            size = size - 2;
            h = size * 9 + 4 * Convert.ToInt32(size * 0.1);
        }
        while (h > w);
        y = Convert.ToInt32(AppState.fc / 2.0) - Convert.ToInt32(h / 2.0);
        x = Convert.ToInt32(AppState.fd / 2.0) - Convert.ToInt32(size * 18 / 2.0);
        Color color = Color.FromArgb(Math.Max(0, Math.Min(255, engine.cll)), Color.White);
        TextPainter text = FontFactory.h;
        if (!hasData)
        {
            text.a(message, x, y, size, false, color, 1f, false);
            return;
        }
        text.a(cityName, x, y, size, false, color, 1f, false);
        y += size + Convert.ToInt32(size * 0.1);
        // The icon is loaded again only when the conditions name another one; a missing file leaves none.
        if (StringCompare.a(iconCode, loadedIcon, false) != 0)
        {
            loadedIcon = iconCode;
            if (icon != null)
            {
                icon.y();
                icon = null;
            }
            try
            {
                if (File.Exists(iconFolder + iconCode + ".png"))
                    icon = new PageImage(iconFolder + iconCode + ".png", engine);
            }
            catch (Exception exc)
            {
                FileHelper.h("Weather: " + exc.Message);
            }
        }
        if (icon != null)
            icon.q(new RectangleF(x, y, size * 4, size * 4), (byte)color.A);
        int rightX = x + size * 5;
        text.a(temperature + StringUtil.v(176), rightX, y, size * 4, false, color, 1f, false);
        y += size * 4 + Convert.ToInt32(size * 0.1);
        text.a(description, x, y, size, false, color, 1f, false);
        text.a("Feels Like " + feelsLike + StringUtil.v(176), rightX, y, size, false, color, 1f, false);
        y += size * 2 + Convert.ToInt32(size * 0.1);
        text.a("Wind", x, y, size, false, color, 1f, false);
        int valueY = y + size + Convert.ToInt32(size * 0.05);
        // The humidity column starts 1.5 sizes after the wind's text.
        int humidityX = x + text.a(wind, x, valueY, size, false, color, 1f, false) + Convert.ToInt32(size * 1.5);
        text.a("Humidity", humidityX, y, size, false, color, 1f, false);
        text.a(humidity + "%", humidityX, valueY, size, false, color, 1f, false);
    }
}
