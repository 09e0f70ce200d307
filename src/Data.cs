/*
 * Loads and saves the ticker's settings and messages as one XML file: root attributes hold the
 * settings and "message" child elements hold the list. The file also keeps the per-user autostart
 * registry value in step. SetMainform must run first, because Read writes straight into the main
 * form's fields, its client size and its opacity. When an attribute is missing, its fallback is
 * used; with no file at all, every setting takes its fallback and the list ends empty. Save builds
 * the whole file afresh from the main form and Data's static fields. The Save helpers first copy
 * the window's live size or place into that state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace Scroller
{
    /// <summary>
    /// Keeps the settings and the messages between runs, in Scroller/settings.xml under the
    /// user's application-data folder
    /// </summary>
    internal static class Data
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string RunValue = "Scroller";

        public static bool borderless;
        public static bool topmost;
        public static bool readTxt;
        public static bool autoHide;
        public static bool settingsOpen;
        public static string textFilePath;
        public static string activeTime;

        /// <summary>
        /// Set by SetMainform; Read, Save and the Save helpers all dereference it.
        /// </summary>
        private static MainForm mainForm;
        /// <summary>
        /// The ticker's client size, as it was read or last resized
        /// </summary>
        private static Size formSize;

        public static void SetMainform(MainForm form)
        {
            mainForm = form;
        }

        private static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Scroller", "settings.xml"); }
        }

        /// <summary>
        /// Fills the main form and Data's own fields; with no file yet, the first-start defaults
        /// </summary>
        public static void Read()
        {
            // Stays null when there is no file, which makes every Get below return its fallback.
            XmlElement root = null;
            if (File.Exists(FilePath))
            {
                XmlDocument doc = new XmlDocument();
                // Load throws on a malformed file, and Read then stops before any setting is
                // changed.
                doc.Load(FilePath);
                root = doc.DocumentElement;
            }

            mainForm.fontName = Get(root, "fontName", "Arial");
            // bool.Parse accepts only "True" or "False" (any case, surrounding spaces allowed),
            // and int.Parse uses the current culture. A bad attribute throws, and the settings
            // read before it stay applied.
            mainForm.boldFont = bool.Parse(Get(root, "boldFont", "False"));
            mainForm.antiAlias = bool.Parse(Get(root, "antiAlias", "False"));
            mainForm.fontSize = int.Parse(Get(root, "fontSize", "12"));
            mainForm.scrollHorizontally = bool.Parse(Get(root, "scrollHorizontally", "False"));
            mainForm.reverse = bool.Parse(Get(root, "reverse", "False"));
            mainForm.centerText = bool.Parse(Get(root, "centerText", "False"));
            mainForm.speed = int.Parse(Get(root, "speed", "30"));
            mainForm.wheelSpeed = int.Parse(Get(root, "wheelSpeed", "20"));
            mainForm.opacity = int.Parse(Get(root, "opacity", "100"));
            mainForm.canvasColor = Functions.HexToColor(Get(root, "canvasColor", "000000"));
            mainForm.defaultTextColor = Functions.HexToColor(Get(root, "defaultTextColor", "FFFFFF"));
            mainForm.formX = int.Parse(Get(root, "formX", "-1"));
            mainForm.formY = int.Parse(Get(root, "formY", "-1"));
            mainForm.autostart = bool.Parse(Get(root, "autostart", "False"));
            // With no saved width or height, the form's current client size is used, so a first
            // start keeps the size the form already has.
            formSize = new Size(int.Parse(Get(root, "width", mainForm.ClientSize.Width.ToString())),
                int.Parse(Get(root, "height", mainForm.ClientSize.Height.ToString())));
            mainForm.ClientSize = formSize;
            // Opacity is stored as a percentage; 50 becomes 0.5.
            mainForm.Opacity = mainForm.opacity / 100d;

            borderless = bool.Parse(Get(root, "borderless", "False"));
            topmost = bool.Parse(Get(root, "topmost", "False"));
            readTxt = bool.Parse(Get(root, "readTxt", "False"));
            autoHide = bool.Parse(Get(root, "autoHide", "False"));
            textFilePath = Get(root, "textFilePath", "");
            activeTime = Get(root, "activeTime", "00:00-00:00");

            // The list is cleared before the file check, so a missing file leaves it empty instead
            // of keeping older entries.
            mainForm.messages.Clear();
            if (root == null) return;
            // GetElementsByTagName finds matching elements at any depth, in document order. A
            // missing id or active attribute reads as "" and makes the parse throw; a missing
            // color is kept as "".
            foreach (XmlElement e in root.GetElementsByTagName("message"))
            {
                Message m = new Message();
                m.id = int.Parse(e.GetAttribute("id"));
                m.active = bool.Parse(e.GetAttribute("active"));
                m.color = e.GetAttribute("color");
                m.message = e.InnerText;
                mainForm.messages.Add(m);
            }
        }

        private static string Get(XmlElement root, string name, string fallback)
        {
            // An attribute that is present but empty is returned as it is, not replaced by the
            // fallback.
            return (root != null && root.HasAttribute(name)) ? root.GetAttribute(name) : fallback;
        }

        /// <summary>
        /// Writes every setting and message to the file
        /// </summary>
        public static void Save()
        {
            // Nothing from the old file carries over, because a new document is built on every
            // save.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("settings");
            doc.AppendChild(root);
            root.SetAttribute("fontName", mainForm.fontName);
            root.SetAttribute("boldFont", mainForm.boldFont.ToString());
            root.SetAttribute("antiAlias", mainForm.antiAlias.ToString());
            root.SetAttribute("fontSize", mainForm.fontSize.ToString());
            root.SetAttribute("scrollHorizontally", mainForm.scrollHorizontally.ToString());
            root.SetAttribute("reverse", mainForm.reverse.ToString());
            root.SetAttribute("centerText", mainForm.centerText.ToString());
            root.SetAttribute("speed", mainForm.speed.ToString());
            root.SetAttribute("wheelSpeed", mainForm.wheelSpeed.ToString());
            root.SetAttribute("opacity", mainForm.opacity.ToString());
            root.SetAttribute("canvasColor", Functions.ColorToHex(mainForm.canvasColor));
            root.SetAttribute("defaultTextColor", Functions.ColorToHex(mainForm.defaultTextColor));
            root.SetAttribute("formX", mainForm.formX.ToString());
            root.SetAttribute("formY", mainForm.formY.ToString());
            root.SetAttribute("autostart", mainForm.autostart.ToString());
            // Width and height come from formSize, not the live client size, so a resize reaches
            // the file only through SaveFormSize.
            root.SetAttribute("width", formSize.Width.ToString());
            root.SetAttribute("height", formSize.Height.ToString());
            root.SetAttribute("borderless", borderless.ToString());
            root.SetAttribute("topmost", topmost.ToString());
            root.SetAttribute("readTxt", readTxt.ToString());
            root.SetAttribute("autoHide", autoHide.ToString());
            root.SetAttribute("textFilePath", textFilePath);
            root.SetAttribute("activeTime", activeTime);
            foreach (Message m in mainForm.messages)
            {
                XmlElement e = doc.CreateElement("message");
                e.SetAttribute("id", m.id.ToString());
                e.SetAttribute("active", m.active.ToString());
                e.SetAttribute("color", m.color);
                e.InnerText = m.message;
                root.AppendChild(e);
            }

            // Creates the Scroller folder on the first save; XmlWriter.Create does not create
            // folders.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Keeps the "\r\n" of multi-line messages, which XML would otherwise read back as "\n".
            settings.NewLineHandling = NewLineHandling.Entitize;
            // Disposing the writer flushes and closes the file, and creating it replaces any
            // earlier file.
            using (XmlWriter writer = XmlWriter.Create(FilePath, settings))
                doc.Save(writer);
        }

        public static void SaveFormSize()
        {
            formSize = mainForm.ClientSize;
            Save();
        }

        /// <summary>
        /// Copies the window's current top-left into the fields that Read restores it from.
        /// </summary>
        public static void SaveLocation()
        {
            mainForm.formX = mainForm.Left;
            mainForm.formY = mainForm.Top;
            Save();
        }

        /// <summary>
        /// This helper and the two after it only write the file; the caller must set the static
        /// field first.
        /// </summary>
        public static void SaveBorderlessState()
        {
            Save();
        }

        public static void SaveTopmostState()
        {
            Save();
        }

        public static void SaveAutoHide()
        {
            Save();
        }

        public static void SaveReadText(bool readText)
        {
            readTxt = readText;
            Save();
        }

        /// <summary>
        /// Registers the program to start with the user's session while mainForm.autostart is on,
        /// and removes that otherwise
        /// </summary>
        public static void HandleShortcut()
        {
            // CreateSubKey opens the per-user Run key, creating it if absent. The path is quoted
            // so that a path with spaces stays one command. DeleteValue with false does nothing
            // when the value is already gone.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (mainForm.autostart)
                    key.SetValue(RunValue, "\"" + Application.ExecutablePath + "\"");
                else
                    key.DeleteValue(RunValue, false);
            }
        }
    }
}
