/*
 * Answers one request held in a RequestState, either by producing text, by opening a file from the
 * MEDIA\WEB folder under AppState.car, or by rendering a bitmap. Requests whose page does not
 * contain "getimage" go through a switch of named commands: creating and listing folders, setting
 * artwork paths, key and control commands, and control pages built around a clickable button map.
 * Any other name is served as a file, guarded by IsUnderWebRoot. When the state carries a socket,
 * the result is written to it and the socket is closed. Without a socket, the result is stored as
 * a file in a GameExtender cache folder and its name is recorded in ArtworkSlots.c or
 * ArtworkSlots.d. Loaded control-page templates are kept in the fields bdd to bdh and reused
 * across requests.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

public partial class MainForm : Form
{
    /// <summary>
    /// Takes an object rather than a RequestState so it can be queued as a callback. All failures
    /// end in the outer catch, which closes any open file and the socket, so nothing escapes to the
    /// caller. The chosen response is either responseText, fileStream or image bytes. A non-empty
    /// responseText always wins over fileStream.
    /// </summary>
    private void HandleRequest(object state)
    {
        // Declared outside the try so the outer catch can still close a file that a case opened
        // before an exception was thrown.
        FileStream fileStream = null;
        try
        {
            // The fields are copied into locals once. The outer catch casts state again because
            // these locals are out of its scope.
            var requestState = (RequestState)state;
            string page = requestState.c;
            string request = requestState.b;
            string query = requestState.d;
            int width = requestState.e;
            int height = requestState.f;
            int controlWidth = requestState.g;
            int controlHeight = requestState.h;
            Socket socket = requestState.a;
            string httpVersion = requestState.i;
            // An empty responseText is the signal, after the switch, that the body comes from
            // fileStream. If both stay empty or null, an empty text body is sent with the 200
            // status.
            string responseText = "";
            string status = " 200 OK";
            string contentType = "text/html";
            // Only names for which StringUtil.af gives zero or less for "getimage" use the command
            // switch. Every other name goes to the bitmap branch further down.
            if (StringUtil.af(StringUtil.aj(page), "getimage") <= 0)
            {
                FileHelper.e(page);
                // All case labels are lowercase literals, so the switch is on the result of
                // StringUtil.aj rather than on page itself. A name that matches no label falls to
                // default and is treated as a file under the web root.
                switch (StringUtil.aj(page))
                {
                    case "createdir":
                    {
                        // Path.Combine returns the second part unchanged when it is rooted, and
                        // returns the first part alone when the second is empty. So "dir2" can
                        // either extend "dir" or replace it entirely.
                        string[] parts = new string[2];
                        parts[0] = gz(query, "dir", "");
                        parts[0] = gv(parts[0]);
                        parts[1] = gz(query, "dir2", "");
                        parts[1] = gv(parts[1]);
                        try
                        {
                            // Directory.CreateDirectory also creates every missing parent folder
                            // and raises no error if the folder already exists. Both of those
                            // cases still answer with the OKAY marker.
                            Directory.CreateDirectory(Path.Combine(parts));
                            // The combined path is placed between "--" markers after the OKAY
                            // token, so the caller can see which folder was actually created.
                            responseText = "||OKAY||--" + Path.Combine(parts) + "--";
                        }
                        catch (Exception)
                        {
                            // Any exception, such as an invalid character, a denied access or a
                            // null part, answers with the FAIL token only.
                            responseText = "||FAIL||";
                        }
                        break;
                    }
                    case "getdirlisting":
                    {
                        string directory = gz(query, "dir", "");
                        string includeFiles = gz(query, "includefiles", "");
                        string extensions = gz(query, "extensions", "");
                        // A pattern of "*.*" is cleared here. That way the later extension filter
                        // is never built for it and every file is listed.
                        if (StringCompare.a(extensions, "*.*", false) == 0)
                        {
                            extensions = "";
                        }
                        // An empty folder name leaves responseText empty and fileStream null. The
                        // request is then answered with an empty text body, not an error.
                        if (StringCompare.a(directory, "", false) == 0)
                        {
                            break;
                        }
                        FileHelper.e(directory);
                        directory = gv(directory);
                        FileHelper.e(directory);
                        directory = StringUtil.y(directory);
                        FileHelper.e(directory);
                        // The root "/" does not touch the disk. It lists the entries of bcy
                        // instead. Each entry's text is cut at "||", and its first two fields
                        // become the full path and the display name of a "d||" line.
                        if (StringCompare.a(directory, "/", false) == 0)
                        {
                            foreach (object drive in bcy)
                            {
                                string[] fields = StringUtil.ax(ObjectText.a(drive), "||");
                                responseText = responseText + "d||" + fields[0] + "||" + fields[1] + StringUtil.cdt;
                            }
                            break;
                        }
                        // When gk returns false for the folder, the listing stops here and an
                        // empty body is sent.
                        if (!gk(directory))
                        {
                            break;
                        }
                        // Starting with empty arrays means a folder that cannot be read still
                        // produces a listing. A failure in GetDirectories or in the sort is
                        // swallowed, and the code moves on to the files.
                        string[] directories = new string[0];
                        try
                        {
                            directories = Directory.GetDirectories(directory);
                            try
                            {
                                Array.Sort<string>(directories);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        catch (Exception)
                        {
                        }
                        string[] files = new string[0];
                        string[] allowedExtensions = new string[0];
                        // Files are read only when "includefiles" has some value, whatever that
                        // value is. Otherwise the answer holds folder lines only.
                        if (StringCompare.a(includeFiles, "", false) != 0)
                        {
                            try
                            {
                                files = Directory.GetFiles(directory);
                                try
                                {
                                    Array.Sort<string>(files);
                                }
                                catch (Exception)
                                {
                                }
                                // The extension list is built inside the same try as GetFiles. An
                                // exception while parsing the patterns therefore keeps the files
                                // already read and whatever extensions were collected so far.
                                if (StringCompare.a(extensions, "", false) != 0)
                                {
                                    extensions = StringUtil.y(extensions);
                                    FileHelper.e(extensions);
                                    string[] patterns = StringUtil.ax(extensions, ";");
                                    // Starts at -1 so that the first accepted pattern lands in
                                    // slot 0. Each accepted pattern grows allowedExtensions by one
                                    // slot.
                                    int extensionCount = -1;
                                    for (int j = 0; j < patterns.Length; j++)
                                    {
                                        string pattern = patterns[j];
                                        pattern = StringUtil.ba(pattern);
                                        // Patterns of length 2 or less by StringUtil.ai, and "*.*"
                                        // itself, are skipped. A pattern is accepted only when
                                        // StringUtil.bl of its "."-parts is 1 and the second part
                                        // is not empty.
                                        if (StringUtil.ai(pattern) > 2 && StringCompare.a(pattern, "*.*", false) != 0)
                                        {
                                            string[] patternParts = StringUtil.ax(pattern, ".");
                                            if (StringUtil.bl(patternParts) == 1 && StringCompare.a(patternParts[1], "", false) != 0)
                                            {
                                                extensionCount++;
                                                // allowedExtensions is replaced by the result of
                                                // ArrayHelper.a with a new array of extensionCount +
                                                // 1 slots before the new slot is written. Writing
                                                // first would index past the old length.
                                                allowedExtensions = (string[])ArrayHelper.a(allowedExtensions, new string[extensionCount + 1]);
                                                // A dot is put in front because Path.GetExtension,
                                                // used in the comparison below, returns the
                                                // extension with its leading dot, for example ".png"
                                                // for "a.png".
                                                allowedExtensions[extensionCount] = "." + StringUtil.aj(patternParts[1]);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // Folders are written before files. Each line is a "d||" or "f||" type
                        // tag, the full path, "||", the bare name from Path.GetFileName, and
                        // StringUtil.cdt.
                        for (int k = 0; k < directories.Length; k++)
                        {
                            string entry = directories[k];
                            responseText = responseText + "d||" + entry + "||" + Path.GetFileName(entry) + StringUtil.cdt;
                        }
                        for (int k = 0; k < files.Length; k++)
                        {
                            string entry = files[k];
                            bool include = true;
                            // The filter applies only when StringUtil.bl of allowedExtensions is
                            // zero or more. Otherwise include stays true and every file is listed.
                            if (StringUtil.bl(allowedExtensions) >= 0)
                            {
                                include = false;
                                for (int j = 0; j < allowedExtensions.Length; j++)
                                {
                                    // Stops at the first matching extension. A file with no
                                    // extension gives an empty string from Path.GetExtension and
                                    // can never match a dotted entry.
                                    if (StringCompare.a(allowedExtensions[j], StringUtil.aj(Path.GetExtension(entry)), false) == 0)
                                    {
                                        include = true;
                                        break;
                                    }
                                }
                            }
                            if (include)
                            {
                                responseText = responseText + "f||" + entry + "||" + Path.GetFileName(entry) + StringUtil.cdt;
                            }
                        }
                        FileHelper.e(responseText);
                        break;
                    }
                    case "getips":
                        try
                        {
                            // One address per line. An exception partway through keeps the
                            // addresses already appended and sends that partial list.
                            foreach (string address in this.LocalAddresses())
                            {
                                responseText = responseText + address + StringUtil.cdt;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "show":
                        // These three commands answer with fixed tokens and change no state.
                        // "blank" uses a single space so that responseText is not empty and no
                        // file is looked for.
                        responseText = "show101";
                        break;
                    case "hide":
                        responseText = "hide101";
                        break;
                    case "blank":
                        responseText = " ";
                        break;
                    case "getinfo":
                        // The answer is whatever hb builds from the raw request text.
                        responseText = hb(request);
                        break;
                    case "setmameimage":
                    {
                        // The rom name and the asset kind both come from the query. An asset kind
                        // that matches no label leaves assetFolder empty.
                        string rom = StringUtil.aj(gz(query, "rom", ""));
                        string assetFolder = "";
                        switch (StringUtil.aj(gz(query, "asset", "")))
                        {
                            case "marquee":
                                assetFolder = BackgroundImages.dh;
                                break;
                            case "snap":
                                assetFolder = BackgroundImages.di;
                                break;
                            case "title":
                                assetFolder = AppState.pu;
                                break;
                            case "cabinet":
                                assetFolder = BackgroundImages.dm;
                                break;
                            case "pcb":
                                assetFolder = AppState.pw;
                                break;
                            case "cp":
                                assetFolder = ControlsState.e;
                                break;
                            case "test":
                                assetFolder = "C:\\";
                                break;
                        }
                        // The reply is set before the empty-folder check, so an unknown asset
                        // still gets this message. For example, rom "sf2" with an unknown asset
                        // answers " Set Asset to \sf2.png", and no slot changes.
                        responseText = " Set Asset to " + assetFolder + "\\" + rom + ".png";
                        if (StringCompare.a(assetFolder, "", false) == 0)
                        {
                            break;
                        }
                        // These three counters are reset before the slots receive their new path.
                        aue = 0;
                        aug = 0;
                        auh = 0;
                        // The loop bound comes from StringUtil.bl and is inclusive, so slot
                        // lastSlot is also set. Every slot gets the same path in all seven image
                        // fields, and its q flag is set to true.
                        int lastSlot = StringUtil.bl(ArtworkSlots.i);
                        for (int slot = 0; slot <= lastSlot; slot++)
                        {
                            ArtworkSlots.i[slot].h = assetFolder + "\\" + rom + ".png";
                            ArtworkSlots.i[slot].i = assetFolder + "\\" + rom + ".png";
                            ArtworkSlots.i[slot].j = assetFolder + "\\" + rom + ".png";
                            ArtworkSlots.i[slot].k = assetFolder + "\\" + rom + ".png";
                            ArtworkSlots.i[slot].l = assetFolder + "\\" + rom + ".png";
                            ArtworkSlots.i[slot].m = assetFolder + "\\" + rom + ".png";
                            ArtworkSlots.i[slot].g = assetFolder + "\\" + rom + ".png";
                            ArtworkSlots.i[slot].q = true;
                        }
                        break;
                    }
                    case "gameexcmd":
                    case "builtin/gameexcmd":
                    case "builtin-gameexcmd":
                    {
                        // The reply is built from the request first. The key, list and control
                        // steps below only change state; they do not change the reply.
                        responseText = hb(request);
                        if (StringCompare.a(gz(query, "sendkeys", ""), "", false) != 0)
                        {
                            ss(gz(query, "sendkeys", ""), true);
                        }
                        // The single & evaluates both sides. Both "sendkeyslookup" and
                        // "lookupfile" must be non-empty before a lookup file is searched for.
                        if (StringCompare.a(gz(query, "sendkeyslookup", ""), "", false) != 0 & StringCompare.a(gz(query, "lookupfile", ""), "", false) != 0)
                        {
                            IniFile2 lookupIni = null;
                            // The exact name is tried first, then the same name with ".ini" added.
                            // Each try must pass IsUnderWebRoot and FileUtil.bc before an IniFile2
                            // is opened on it.
                            string lookupPath = AppState.car + "\\MEDIA\\WEB\\" + gz(query, "lookupfile", "");
                            if (IsUnderWebRoot(AppState.car + "\\MEDIA\\WEB", lookupPath) && FileUtil.bc(ref lookupPath))
                            {
                                lookupIni = new IniFile2(AppState.car + "\\MEDIA\\WEB\\" + gz(query, "lookupfile", ""));
                            }
                            else
                            {
                                lookupPath = AppState.car + "\\MEDIA\\WEB\\" + gz(query, "lookupfile", "") + ".ini";
                                if (IsUnderWebRoot(AppState.car + "\\MEDIA\\WEB", lookupPath) && FileUtil.bc(ref lookupPath))
                                {
                                    lookupIni = new IniFile2(AppState.car + "\\MEDIA\\WEB\\" + gz(query, "lookupfile", "") + ".ini");
                                }
                            }
                            // lookupIni stays null when neither try succeeded. The value under
                            // "General" for the given key is sent through ss only when it is not
                            // empty.
                            if (lookupIni != null && StringCompare.a(lookupIni.a("General", gz(query, "sendkeyslookup", ""), ""), "", false) != 0)
                            {
                                ss(lookupIni.a("General", gz(query, "sendkeyslookup", ""), ""), true);
                            }
                        }
                        // The single & operators mean ha runs for every part of the test. The list
                        // index is used only when it lies from 0 to StringUtil.bl(GameList.t)
                        // inclusive and both AppState.kx and AppState.ky are false.
                        if (!AppState.kx & !AppState.ky & ha(query, "SetList", -1) >= 0 & ha(query, "SetList", -1) <= StringUtil.bl(GameList.t))
                        {
                            iq(ha(query, "SetList", -1), true, false, true);
                            ArtworkSlots.t = true;
                            // A filter is applied only together with a valid SetList. AppState.pc
                            // and AppState.kz receive the same value.
                            if (StringCompare.a(gz(query, "filter", ""), "", false) != 0)
                            {
                                AppState.pc = StringUtil.ak(gz(query, "filter", ""));
                                AppState.kz = AppState.pc;
                            }
                            // Clears aa on the entry at AppState.oq once the list has been
                            // switched.
                            GameList.i[AppState.oq].aa = "";
                        }
                        // With no "control" value the command ends here, so any key and list
                        // changes above still take effect.
                        if (StringCompare.a(gz(query, "control", ""), "", false) == 0)
                        {
                            break;
                        }
                        // The control word is stored, and ArtworkSlots.t is set as well. The two
                        // track words below then either rewrite the stored word or clear it.
                        ArtworkSlots.s = StringUtil.ak(gz(query, "control", ""));
                        ArtworkSlots.t = true;
                        string control = StringUtil.ak(ArtworkSlots.s);
                        if (StringCompare.a(control, "NEXTTRACK", false) == 0)
                        {
                            // When AppState.te is 400, NEXTTRACK is turned into the stored control
                            // "RIGHT". Otherwise the track change is done here: kw is set, le
                            // runs, and AudioHelper.bb runs only when RadioState.e is empty. The
                            // stored control is then cleared.
                            if (AppState.te == 400)
                            {
                                ArtworkSlots.s = "RIGHT";
                            }
                            else
                            {
                                AppState.kw = true;
                                le(Resources.DefaultStrings.au, false);
                                if (StringCompare.a(RadioState.e, "", false) == 0)
                                {
                                    AudioHelper.bb(ref AppState.dq);
                                }
                                ArtworkSlots.s = "";
                            }
                        }
                        else if (StringCompare.a(control, "PREVTRACK", false) == 0)
                        {
                            // Mirrors NEXTTRACK: with AppState.te at 400 it becomes "LEFT".
                            // Otherwise kv is set, le runs with the other string, and the stored
                            // control is cleared.
                            if (AppState.te == 400)
                            {
                                ArtworkSlots.s = "LEFT";
                            }
                            else
                            {
                                AppState.kv = true;
                                le(Resources.DefaultStrings.av, false);
                                if (StringCompare.a(RadioState.e, "", false) == 0)
                                {
                                    AudioHelper.bb(ref AppState.dq);
                                }
                                ArtworkSlots.s = "";
                            }
                        }
                        break;
                    }
                    case "builtin/gxcontrolhome":
                    case "builtin-gxcontrolhome":
                    case "gxcontrolhome":
                        // FileShare.Read lets other readers open the same page at the same time. A
                        // missing file throws here, and the outer catch then closes the socket
                        // without sending a reply.
                        fileStream = new FileStream(AppState.car + "\\MEDIA\\WEB\\GXControlhome.htm", FileMode.Open, FileAccess.Read, FileShare.Read);
                        break;
                    case "builtin-gxcontrolhomeonline":
                    case "gxcontrolhomeonline":
                        fileStream = new FileStream(AppState.car + "\\MEDIA\\WEB\\GXControlhomeonline.htm", FileMode.Open, FileAccess.Read, FileShare.Read);
                        break;
                    case "builtin/gxcontrol1":
                    case "builtin/gxcontrol2":
                    case "builtin/gxcontrol3":
                    case "builtin/gxcontrol4":
                    case "builtin/gxcontrol5":
                    case "builtin-gxcontrol1":
                    case "builtin-gxcontrol2":
                    case "builtin-gxcontrol3":
                    case "builtin-gxcontrol4":
                    case "builtin-gxcontrol5":
                    {
                        // The control pages are sized from the control dimensions in the state,
                        // not from the page width and height. ArtworkSlots.w is reset before the
                        // map is built.
                        width = controlWidth;
                        height = controlHeight;
                        ArtworkSlots.w = 0;
                        // Small buttons are width/10.2 wide and wide buttons width/5 wide, and
                        // both are width/13 high. With width 510, Convert.ToInt32 rounds these to
                        // 50, 102 and 39.
                        Size leftSize = new Size(Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                        Size downSize = new Size(Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                        Size upSize = new Size(Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                        Size rightSize = new Size(Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                        Size trackSize = new Size(Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                        Size enterSize = new Size(Convert.ToInt32(width / 5.0), Convert.ToInt32(width / 13.0));
                        Size homeSize = new Size(Convert.ToInt32(width / 5.0), Convert.ToInt32(width / 13.0));
                        // Each button is stored as "x X y X w X h X Name". Layout positions must
                        // stay in step with the bitmap drawn in the getimage branch, which places
                        // the same buttons in the same spots.
                        var areas = new ArrayList();
                        // Buttons sit on two rows above the bottom edge with a 3 pixel margin.
                        // With height 400 and a button height of 39, the lower row's y is 358 and
                        // the upper row's y is 319. Left sits at (3, 358).
                        Point point = new Point(3, height - leftSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XLeft");
                        point = new Point(3 + downSize.Width, height - downSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XDown");
                        // Up sits above Down, one button width from the left edge. Back, VolDown,
                        // VolUp, PageDown and PageUp share this upper row.
                        point = new Point(3 + upSize.Width, height - downSize.Height - 3 - upSize.Height);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XUp");
                        point = new Point(3 + downSize.Width + rightSize.Width, height - rightSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XRight");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width, height - rightSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 5.0) + "X" + Convert.ToInt32(width / 13.0) + "XEnter");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width, height - downSize.Height - 3 - upSize.Height);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 5.0) + "X" + Convert.ToInt32(width / 13.0) + "XBack");
                        // With width 510, the lower row's x values are 3, 53, 103, 153, 255, 357,
                        // 407 and 457, for Left, Down, Right, Enter, Home, PrevTrack, NextTrack
                        // and i.
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width, height - rightSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 5.0) + "X" + Convert.ToInt32(width / 13.0) + "XHome");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width + homeSize.Width, height - rightSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XPrevTrack");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width + homeSize.Width + trackSize.Width, height - rightSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XNextTrack");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width + homeSize.Width, height - downSize.Height - 3 - upSize.Height);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XVolDown");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width + homeSize.Width + trackSize.Width, height - downSize.Height - 3 - upSize.Height);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XVolUp");
                        // PageDown and PageUp sit above Home, at x 255 and 305 when width is 510.
                        // Back is at 153, and VolDown and VolUp are at 357 and 407.
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width, height - downSize.Height - 3 - upSize.Height);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XPageDown");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width + trackSize.Width, height - downSize.Height - 3 - upSize.Height);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "XPageUp");
                        point = new Point(3 + downSize.Width + rightSize.Width + rightSize.Width + enterSize.Width + homeSize.Width + trackSize.Width + trackSize.Width, height - rightSize.Height - 3);
                        areas.Add(point.X.ToString() + "X" + point.Y + "X" + Convert.ToInt32(width / 10.2) + "X" + Convert.ToInt32(width / 13.0) + "Xi");
                        string imageMap = "<map name=\"imgmap\" name=\"id\">";
                        // Each "X"-joined entry yields five parts. Parts 0 and 1 are the position,
                        // 2 and 3 are the size, and 4 is the name, which appears both as the alt
                        // text and as the PressControl argument.
                        foreach (object area in areas)
                        {
                            string areaText = ObjectText.a(area);
                            imageMap += StringUtil.cdt;
                            string[] areaParts = StringUtil.ax(areaText, "X");
                            imageMap += "<area shape=\"rect\" coords=\"";
                            // The rectangle is shrunk by one pixel on each side. For
                            // "3X358X50X39XLeft" the coords are 4,359,52,396: x+1, y+1, x+w-1 and
                            // y+h-1.
                            imageMap = string.Concat(new string[]
                            {
                                imageMap,
                                Conversions.ToString(int.Parse(areaParts[0]) + 1),
                                ",",
                                Conversions.ToString(int.Parse(areaParts[1]) + 1),
                                ",",
                                Conversions.ToString(int.Parse(areaParts[2]) + int.Parse(areaParts[0]) - 1),
                                ",",
                                Conversions.ToString(int.Parse(areaParts[3]) + int.Parse(areaParts[1]) - 1),
                                "\""
                            });
                            imageMap = imageMap + " alt=\"" + areaParts[4] + "\"";
                            imageMap = imageMap + " onmousedown=\"parent.PressControl('" + areaParts[4] + "');\"";
                            imageMap += " href=\"javascript: void(0);\">";
                        }
                        imageMap = imageMap + StringUtil.cdt + "</map>";
                        // The map is kept in ArtworkSlots.q and then placed into the template
                        // where "[IMGMAP]" appears.
                        ArtworkSlots.q = imageMap;
                        string controlPage;
                        StreamReader streamReader;
                        // gxcontrol1, 3, 4 and 5 are matched by name in that order, and anything
                        // else uses GXcontrol2. Each template is read from disk only while its
                        // field is empty, and after that the loaded text is reused.
                        if (StringUtil.af(StringUtil.aj(page), "gxcontrol1") > 0)
                        {
                            if (StringCompare.a(this.bdd, "", false) == 0)
                            {
                                streamReader = FileHelper.dhn(AppState.car + "\\MEDIA\\WEB\\GXcontrol1.htm");
                                this.bdd = streamReader.ReadToEnd();
                                streamReader.Close();
                            }
                            controlPage = this.bdd;
                        }
                        else if (StringUtil.af(StringUtil.aj(page), "gxcontrol3") > 0)
                        {
                            if (StringCompare.a(this.bdf, "", false) == 0)
                            {
                                streamReader = FileHelper.dhn(AppState.car + "\\MEDIA\\WEB\\GXcontrol3.htm");
                                this.bdf = streamReader.ReadToEnd();
                                streamReader.Close();
                            }
                            controlPage = this.bdf;
                        }
                        else if (StringUtil.af(StringUtil.aj(page), "gxcontrol4") > 0)
                        {
                            if (StringCompare.a(this.bdg, "", false) == 0)
                            {
                                streamReader = FileHelper.dhn(AppState.car + "\\MEDIA\\WEB\\GXcontrol4.htm");
                                this.bdg = streamReader.ReadToEnd();
                                streamReader.Close();
                            }
                            controlPage = this.bdg;
                        }
                        else if (StringUtil.af(StringUtil.aj(page), "gxcontrol5") > 0)
                        {
                            if (StringCompare.a(this.bdh, "", false) == 0)
                            {
                                streamReader = FileHelper.dhn(AppState.car + "\\MEDIA\\WEB\\GXcontrol5.htm");
                                this.bdh = streamReader.ReadToEnd();
                                streamReader.Close();
                            }
                            controlPage = this.bdh;
                        }
                        else
                        {
                            if (StringCompare.a(this.bde, "", false) == 0)
                            {
                                streamReader = FileHelper.dhn(AppState.car + "\\MEDIA\\WEB\\GXcontrol2.htm");
                                this.bde = streamReader.ReadToEnd();
                                streamReader.Close();
                            }
                            controlPage = this.bde;
                        }
                        // The template itself stays unchanged in its field. Only the copy held in
                        // controlPage receives the map, so a new map can be inserted on the next
                        // request.
                        controlPage = BoolParser.a(controlPage, "[IMGMAP]", ArtworkSlots.q);
                        responseText = controlPage;
                        break;
                    }
                    case "builtin/gxhome":
                    case "builtin-gxhome":
                    case "builtin-gxhome2":
                    case "builtin-gxhome1":
                        fileStream = new FileStream(AppState.car + "\\MEDIA\\WEB\\GXhome.htm", FileMode.Open, FileAccess.Read, FileShare.Read);
                        break;
                    case "":
                    case "/":
                    case "\\":
                    case "default":
                        // The bare root and "default" choose between two files from the request
                        // text. The four literals listed pick GXControlhome.htm, and anything else
                        // gets default.htm.
                        if (StringUtil.af(StringUtil.aj(request), "iphone") > 0 || StringUtil.af(StringUtil.aj(request), "itouch") > 0 || StringUtil.af(StringUtil.aj(request), "ipad") > 0 || StringUtil.af(StringUtil.aj(request), "aasndroid") > 0)
                        {
                            fileStream = new FileStream(AppState.car + "\\MEDIA\\WEB\\GXControlhome.htm", FileMode.Open, FileAccess.Read, FileShare.Read);
                        }
                        else
                        {
                            fileStream = new FileStream(AppState.car + "\\MEDIA\\WEB\\default.htm", FileMode.Open, FileAccess.Read, FileShare.Read);
                        }
                        break;
                    case "getsnap":
                    {
                        string snapPath = BackgroundImages.cu;
                        // No snapshot is sent when the path in BackgroundImages.cu is empty, fails
                        // FileUtil.bc, or has the extension "x" once the dot is removed. In those
                        // cases the reply is an empty text body.
                        if (StringCompare.a(snapPath, "", false) == 0 || !FileUtil.bc(ref snapPath) || StringCompare.a(StringUtil.@as(StringUtil.aj(Path.GetExtension(snapPath)), ".", ""), "x", false) == 0)
                        {
                            break;
                        }
                        fileStream = new FileStream(snapPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        // The content type comes from gy on the snapshot path, not from the
                        // text/html default.
                        contentType = gy(snapPath);
                        break;
                    }
                    default:
                        // The requested name is served only when its full path stays inside
                        // MEDIA\WEB and FileHelper.dhm accepts it. Any other name gets 404.htm
                        // with the 404 status.
                        if (IsUnderWebRoot(AppState.car + "\\MEDIA\\WEB", AppState.car + "\\MEDIA\\WEB\\" + page) && FileHelper.dhm(AppState.car + "\\MEDIA\\WEB\\" + page))
                        {
                            fileStream = new FileStream(AppState.car + "\\MEDIA\\WEB\\" + page, FileMode.Open, FileAccess.Read, FileShare.Read);
                            contentType = gy(AppState.car + "\\MEDIA\\WEB\\" + page);
                        }
                        else
                        {
                            fileStream = new FileStream(AppState.car + "\\MEDIA\\WEB\\404.htm", FileMode.Open, FileAccess.Read, FileShare.Read);
                            status = " 404 Not Found";
                        }
                        break;
                }
                // File bodies are used only when no command produced text. A command that set text
                // and also opened a file would leave that file unread here.
                if (StringCompare.a(responseText, "", false) == 0 && fileStream != null)
                {
                    try
                    {
                        var reader = new BinaryReader(fileStream);
                        // The whole file is read into memory. Convert.ToInt32 of the length throws
                        // for files larger than int.MaxValue bytes, and that exception lands in
                        // the catch below.
                        byte[] content = reader.ReadBytes(Convert.ToInt32(fileStream.Length));
                        int contentLength = Convert.ToInt32(fileStream.Length);
                        reader.Close();
                        fileStream.Close();
                        // Without a socket the body is not sent anywhere. It is written to a cache
                        // file instead, and that file's name is published in ArtworkSlots.c.
                        if (socket == null)
                        {
                            try
                            {
                                // A failure to create the cache folder is ignored here. It
                                // surfaces later, when the cache file is opened.
                                if (!FileHelper.b(FileUtil.ab() + "\\GameExtender"))
                                {
                                    StringUtil.h(FileUtil.ab() + "\\GameExtender");
                                }
                            }
                            catch (Exception)
                            {
                            }
                            bool writeCache = true;
                            string cacheName = StringUtil.aj(page) + ".txt";
                            string lowerPage = StringUtil.aj(page);
                            // The root names all share default.txt. Names for which StringUtil.af
                            // reports "/" or FileHelper.caz are not cached, but their computed
                            // name is still published.
                            if (StringCompare.a(lowerPage, "", false) == 0 || StringCompare.a(lowerPage, "/", false) == 0 || StringCompare.a(lowerPage, "\\", false) == 0 || StringCompare.a(lowerPage, "default", false) == 0)
                            {
                                cacheName = "default.txt";
                            }
                            else if (StringUtil.af(StringUtil.aj(page), "/") > 0 || StringUtil.af(StringUtil.aj(page), FileHelper.caz) > 0)
                            {
                                writeCache = false;
                            }
                            if (writeCache)
                            {
                                // An existing cache file is never replaced here, because
                                // FileMode.CreateNew would throw if the file already existed.
                                if (FileHelper.dhm(FileUtil.ab() + "\\GameExtender\\" + cacheName))
                                {
                                    writeCache = false;
                                }
                                if (writeCache)
                                {
                                    var cacheStream = new FileStream(FileUtil.ab() + "\\GameExtender\\" + cacheName, FileMode.CreateNew, FileAccess.Write);
                                    cacheStream.Write(content, 0, contentLength);
                                    cacheStream.Flush();
                                    cacheStream.Close();
                                    cacheStream.Dispose();
                                }
                            }
                            ArtworkSlots.c = cacheName;
                        }
                        else
                        {
                            // gr receives the protocol version, content type, length and status
                            // before the bytes are sent through gt. The socket is closed after
                            // each reply.
                            gr(socket, httpVersion, contentType, contentLength, status);
                            gt(socket, content);
                            socket.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // socket is null in the cache path, so this Close throws, and that
                        // exception is caught here.
                        try
                        {
                            socket.Close();
                        }
                        catch (Exception closeEx)
                        {
                            FileHelper.e(closeEx.Message + StringUtil.cdt + closeEx.Message);
                        }
                    }
                }
                else
                {
                    try
                    {
                        if (socket == null)
                        {
                            try
                            {
                                if (!FileHelper.b(FileUtil.ab() + "\\GameExtender"))
                                {
                                    StringUtil.h(FileUtil.ab() + "\\GameExtender");
                                }
                            }
                            catch (Exception)
                            {
                            }
                            bool writeCache = true;
                            // Text for names with "/" or FileHelper.caz is cached only when the
                            // name also has "?". The single & evaluates all three StringUtil.af
                            // calls.
                            if ((StringUtil.af(StringUtil.aj(page), "/") > 0 || StringUtil.af(StringUtil.aj(page), FileHelper.caz) > 0) & StringUtil.af(StringUtil.aj(page), "?") <= 0)
                            {
                                writeCache = false;
                            }
                            // gameexcmd replies are never cached, though the "builtin" spellings
                            // of the same command are not excluded by this check.
                            if (StringCompare.a(StringUtil.aj(page), "gameexcmd", false) == 0)
                            {
                                writeCache = false;
                            }
                            if (writeCache)
                            {
                                if (FileHelper.dhm(FileUtil.ab() + "\\GameExtender\\" + StringUtil.aj(page) + ".txt"))
                                {
                                    // An existing cache file is kept when the absolute
                                    // StringUtil.bp result, computed from StringUtil.bt and the
                                    // file's dhh value, is below 2. Otherwise it is rewritten.
                                    var cacheInfo = new EmulatorDatabase(FileUtil.ab() + "\\GameExtender\\" + StringUtil.aj(page) + ".txt");
                                    if (Math.Abs(StringUtil.bp(8, StringUtil.bt(), cacheInfo.dhh(), 1, 1)) < 2L)
                                    {
                                        writeCache = false;
                                    }
                                }
                                if (writeCache)
                                {
                                    // FileMode.Create truncates an existing file, unlike the
                                    // CreateNew used for file bodies. The text is encoded as
                                    // ASCII, so characters outside that set are written as "?".
                                    var cacheStream = new FileStream(FileUtil.ab() + "\\GameExtender\\" + StringUtil.aj(page) + ".txt", FileMode.Create, FileAccess.Write);
                                    var bytes = Encoding.ASCII.GetBytes(responseText);
                                    cacheStream.Write(bytes, 0, StringUtil.ai(responseText));
                                    cacheStream.Flush();
                                    cacheStream.Close();
                                    cacheStream.Dispose();
                                }
                                // The name is published whenever caching was allowed by name, even
                                // when the age check above left the old file in place.
                                ArtworkSlots.c = StringUtil.aj(page) + ".txt";
                            }
                        }
                        else
                        {
                            // The length given to gr is StringUtil.ai of the text, and gs then
                            // writes the text itself.
                            gr(socket, httpVersion, contentType, StringUtil.ai(responseText), status);
                            gs(socket, responseText);
                            socket.Close();
                        }
                    }
                    catch (Exception)
                    {
                        try
                        {
                            socket.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            else
            {
                // The image branch draws a bitmap for the request. It sends PNG unless one of the
                // rules below switches to JPEG.
                bool useJpeg = false;
                Bitmap bitmap;
                if (StringUtil.af(StringUtil.aj(request), "getimageiphone") > 0)
                {
                    // This icon request only loads a fixed PNG from the web folder, with no
                    // drawing.
                    bitmap = new Bitmap(AppState.car + "\\MEDIA\\WEB\\iphoneicon.png");
                }
                else if (StringUtil.af(StringUtil.aj(request), "gxcontrol") > 0)
                {
                    ArtworkSlots.w = 0;
                    // hc builds the base bitmap from the page width and height. The button images
                    // are then drawn onto it through graphics.
                    bitmap = hc(width, height, "GX", true);
                    var graphics = Graphics.FromImage(bitmap);
                    // Both fonts are 80 pixels. Each button image is produced by mk at the
                    // button's size, so the drawn symbol is fitted to that box.
                    var symbolFont = new Font("Webdings", 80f, FontStyle.Regular, GraphicsUnit.Pixel);
                    var textFont = new Font("Aerial", 80f, FontStyle.Regular, GraphicsUnit.Pixel);
                    if (StringUtil.af(StringUtil.aj(request), "iphone") > 0 || StringUtil.af(StringUtil.aj(request), "android") > 0 || StringUtil.af(StringUtil.aj(request), "ipad") > 0 || StringUtil.af(StringUtil.aj(request), "itouch") > 0)
                    {
                        if (StringUtil.af(StringUtil.aj(request), "-addtohomepage") > 0)
                        {
                            // The hint is made twice the page width, drawn at -width/2 to centre
                            // it horizontally, and centred vertically on its own height.
                            var hintImage = mk("Please add to home screen", ref textFont, width * 2, Convert.ToInt32(width / 12.0));
                            graphics.DrawImage(hintImage, -Convert.ToInt32(width / 2.0), Convert.ToInt32(height / 2.0 - hintImage.Height / 2.0));
                            hintImage.Dispose();
                        }
                    }
                    // Sizes match the button map built for the gxcontrol pages: width/10.2 for
                    // small buttons, width/5 for ENT, BCK and HOM, and width/13 for all heights.
                    var infoImage = mk("i", ref symbolFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var leftImage = mk("3", ref symbolFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var downImage = mk("6", ref symbolFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var upImage = mk("5", ref symbolFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var rightImage = mk("4", ref symbolFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var prevImage = mk("7", ref symbolFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var nextImage = mk("8", ref symbolFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var volDownImage = mk("-", ref textFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var volUpImage = mk("+", ref textFont, Convert.ToInt32(width / 10.2), Convert.ToInt32(width / 13.0));
                    var enterImage = mk("ENT", ref textFont, Convert.ToInt32(width / 5.0), Convert.ToInt32(width / 13.0));
                    var backImage = mk("BCK", ref textFont, Convert.ToInt32(width / 5.0), Convert.ToInt32(width / 13.0));
                    var homeImage = mk("HOM", ref textFont, Convert.ToInt32(width / 5.0), Convert.ToInt32(width / 13.0));
                    var buttons = new ArrayList();
                    // Positions repeat the gxcontrol layout exactly, with Left at (3, height -
                    // button height - 3). PageDown and PageUp reuse the Down and Up images, and
                    // the i button is named "info" here.
                    var destPoint = new Point(3, height - leftImage.Height - 3);
                    buttons.Add(ml(graphics, leftImage, destPoint, "Left"));
                    destPoint = new Point(3 + downImage.Width, height - downImage.Height - 3);
                    buttons.Add(ml(graphics, downImage, destPoint, "Down"));
                    destPoint = new Point(3 + upImage.Width, height - downImage.Height - 3 - upImage.Height);
                    buttons.Add(ml(graphics, upImage, destPoint, "Up"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width, height - rightImage.Height - 3);
                    buttons.Add(ml(graphics, rightImage, destPoint, "Right"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width, height - rightImage.Height - 3);
                    buttons.Add(ml(graphics, enterImage, destPoint, "Enter"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width, height - downImage.Height - 3 - upImage.Height);
                    buttons.Add(ml(graphics, backImage, destPoint, "Back"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width, height - rightImage.Height - 3);
                    buttons.Add(ml(graphics, homeImage, destPoint, "Home"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width + homeImage.Width, height - rightImage.Height - 3);
                    buttons.Add(ml(graphics, prevImage, destPoint, "PrevTrack"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width + homeImage.Width + prevImage.Width, height - rightImage.Height - 3);
                    buttons.Add(ml(graphics, nextImage, destPoint, "NextTrack"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width + homeImage.Width, height - downImage.Height - 3 - upImage.Height);
                    buttons.Add(ml(graphics, volDownImage, destPoint, "VolDown"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width + homeImage.Width + prevImage.Width, height - downImage.Height - 3 - upImage.Height);
                    buttons.Add(ml(graphics, volUpImage, destPoint, "VolUp"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width, height - downImage.Height - 3 - upImage.Height);
                    buttons.Add(ml(graphics, downImage, destPoint, "PageDown"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width + prevImage.Width, height - downImage.Height - 3 - upImage.Height);
                    buttons.Add(ml(graphics, upImage, destPoint, "PageUp"));
                    destPoint = new Point(3 + downImage.Width + rightImage.Width + rightImage.Width + enterImage.Width + homeImage.Width + prevImage.Width + prevImage.Width, height - rightImage.Height - 3);
                    buttons.Add(ml(graphics, infoImage, destPoint, "info"));
                    string imageMap = "<map name=\"imgmap\">";
                    // The text of each ml result is split on a lowercase "x". Its first four parts
                    // go straight into coords without the one-pixel inset used in the gxcontrol
                    // map.
                    foreach (object button in buttons)
                    {
                        string buttonText = ObjectText.a(button);
                        imageMap += StringUtil.cdt;
                        string[] buttonParts = StringUtil.ax(buttonText, "x");
                        imageMap += "<area shape=\"rect\" coords=\"";
                        imageMap = string.Concat(new string[]
                        {
                            imageMap,
                            buttonParts[0],
                            ",",
                            buttonParts[1],
                            ",",
                            buttonParts[2],
                            ",",
                            buttonParts[3],
                            "\""
                        });
                        imageMap = imageMap + " alt=\"" + buttonParts[4] + "\"";
                        imageMap = imageMap + " OnClick=\"parent.PressControl('" + buttonParts[4] + "');\"";
                        imageMap += " >";
                    }
                    imageMap = imageMap + StringUtil.cdt + "</map>";
                    // Each image has already been drawn onto the bitmap, so the images, fonts and
                    // graphics are released before encoding. Only the bitmap itself is kept.
                    infoImage.Dispose();
                    leftImage.Dispose();
                    rightImage.Dispose();
                    upImage.Dispose();
                    downImage.Dispose();
                    enterImage.Dispose();
                    backImage.Dispose();
                    homeImage.Dispose();
                    volDownImage.Dispose();
                    volUpImage.Dispose();
                    prevImage.Dispose();
                    nextImage.Dispose();
                    symbolFont.Dispose();
                    textFont.Dispose();
                    graphics.Dispose();
                    // Mobile request text, or a bitmap wider than 700 or taller than 500, switches
                    // the output to JPEG. For example, an 800 by 480 image becomes JPEG.
                    if (StringUtil.af(StringUtil.aj(request), "iphone") > 0 || StringUtil.af(StringUtil.aj(request), "android") > 0 || StringUtil.af(StringUtil.aj(request), "ipad") > 0 || StringUtil.af(StringUtil.aj(request), "itouch") > 0)
                    {
                        useJpeg = true;
                    }
                    else if (bitmap.Width > 700 | bitmap.Height > 500)
                    {
                        useJpeg = true;
                    }
                    // "justi" forces PNG again. The later no-socket rule still overrides it.
                    if (StringUtil.af(StringUtil.aj(request), "justi") > 0)
                    {
                        useJpeg = false;
                    }
                }
                else
                {
                    bitmap = hc(width, height, "GX", false);
                }
                var memoryStream = new MemoryStream();
                string imageName = page + ".png";
                if (socket == null)
                {
                    // Cached images are always JPEG, so the cache name ends in ".jpg" whatever was
                    // decided above.
                    useJpeg = true;
                }
                if (!useJpeg)
                {
                    bitmap.Save(memoryStream, ImageFormat.Png);
                }
                else
                {
                    imageName = page + ".jpg";
                    var imageCodecInfo = gx("image/jpeg");
                    // JPEG is encoded at quality 66, using the codec that gx returns for
                    // "image/jpeg".
                    var encoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 66L);
                    var encoderParameters = new EncoderParameters(1);
                    encoderParameters.Param[0] = encoderParameter;
                    bitmap.Save(memoryStream, imageCodecInfo, encoderParameters);
                }
                byte[] imageBytes = memoryStream.ToArray();
                // This length is used both for the cache write and as the length given to gr. It
                // is taken before the stream and bitmap are released.
                int imageLength = StringUtil.bl(imageBytes) + 1;
                vq(5);
                memoryStream.Close();
                BitmapHelper.a(ref bitmap);
                // Images are cached only without a socket and only for names for which
                // StringUtil.af reports neither "/" nor FileHelper.caz. The single & evaluates
                // both checks.
                if (socket == null && StringUtil.af(page, "/") <= 0 & StringUtil.af(page, FileHelper.caz) <= 0)
                {
                    try
                    {
                        if (!FileHelper.b(FileUtil.ab() + "\\GameExtender"))
                        {
                            StringUtil.h(FileUtil.ab() + "\\GameExtender");
                        }
                    }
                    catch (Exception)
                    {
                    }
                    bool writeCache = true;
                    try
                    {
                        // If the existence check throws, writeCache stays true, and CreateNew then
                        // fails on an existing file with an exception that is not caught at this
                        // level.
                        if (FileHelper.dhm(FileUtil.ab() + "\\GameExtender\\" + imageName))
                        {
                            writeCache = false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    if (writeCache)
                    {
                        var cacheStream = new FileStream(FileUtil.ab() + "\\GameExtender\\" + imageName, FileMode.CreateNew, FileAccess.Write);
                        cacheStream.Write(imageBytes, 0, imageLength);
                        cacheStream.Flush();
                        cacheStream.Close();
                        cacheStream.Dispose();
                    }
                    // The name is published even when an existing cache file was kept.
                    ArtworkSlots.d = imageName;
                }
                try
                {
                    // With "justi" in the request, gr is skipped, and only the bytes are written
                    // through gt.
                    if (StringUtil.af(StringUtil.aj(request), "justi") <= 0 & socket != null)
                    {
                        if (useJpeg)
                        {
                            gr(socket, httpVersion, "image/jpeg", imageLength, " 200 OK");
                        }
                        else
                        {
                            gr(socket, httpVersion, "image/png", imageLength, " 200 OK");
                        }
                    }
                    if (socket != null)
                    {
                        gt(socket, imageBytes);
                    }
                    if (socket != null)
                    {
                        socket.Close();
                    }
                }
                catch (Exception ex)
                {
                    FileHelper.e(ex.Message);
                    FileHelper.e(ex.StackTrace);
                    try
                    {
                        socket.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        catch (Exception ex2)
        {
            // Reached by any exception not handled inside, such as a missing template or a failed
            // bitmap load. The file is closed first, then the socket, each in its own try so that
            // one failure does not skip the other.
            FileHelper.e(ex2.Message + StringUtil.cdt + ex2.StackTrace);
            try
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                ((RequestState)state).a.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Returns true only when the full form of path starts with the full form of webRoot plus one
    /// trailing separator, ignoring case. The added separator stops "C:\R\WEB2\a.htm" from passing
    /// for root "C:\R\WEB". A path such as "C:\R\WEB\..\x.htm" resolves to "C:\R\x.htm" and fails.
    /// Any exception from Path.GetFullPath, such as invalid characters, returns false.
    /// </summary>
    private static bool IsUnderWebRoot(string webRoot, string path)
    {
        try
        {
            string root = Path.GetFullPath(webRoot).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }
}
