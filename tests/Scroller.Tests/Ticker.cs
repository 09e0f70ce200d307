using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Scroller.Tests
{
    /// <summary>
    /// Starts the ticker as Program.Main does, in a settings folder of the tests' own
    /// </summary>
    internal static class Ticker
    {
        /// <summary>
        /// The application-data folder, which test.runsettings points at a folder of the tests' own
        /// </summary>
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        public static readonly string SettingsFile = Path.Combine(Home, "Scroller", "settings.xml");

        /// <summary>
        /// A first start, with no settings kept
        /// </summary>
        public static MainForm StartFresh()
        {
            File.Delete(SettingsFile);
            return Start();
        }

        public static MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            Pump(200);
            return form;
        }

        /// <summary>
        /// Opens the settings from the ticker's menu, as a user does
        /// </summary>
        public static SettingsDialog OpenSettings(MainForm form)
        {
            Menu(form, "settingsToolStripMenuItem").PerformClick();
            Pump(50);
            return Get<SettingsDialog>(form, "settingsDialog");
        }

        /// <summary>
        /// The last window of that type that is open, or null
        /// </summary>
        public static T Open<T>() where T : Form
        {
            T found = null;
            foreach (Form f in Application.OpenForms)
                if (f is T && !f.IsDisposed)
                    found = (T)f;
            return found;
        }

        public static ToolStripItem Menu(MainForm form, string item)
        {
            return Get<ContextMenuStrip>(form, "contextMenuStrip1").Items[item];
        }

        public static Message Message(int id, bool active, string color, string text)
        {
            Message m = new Message();
            m.id = id;
            m.active = active;
            m.color = color;
            m.message = text;
            return m;
        }

        public static bool HasColour(Bitmap bitmap, Color colour)
        {
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
                        return true;
            return false;
        }

        public static string TextFile(params string[] lines)
        {
            string path = Path.Combine(Home, Guid.NewGuid() + ".txt");
            File.WriteAllLines(path, lines);
            return path;
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return done();
        }

        public static void Pump(int milliseconds)
        {
            PumpUntil(() => false, milliseconds);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Raises a protected On... event method, as the window system would
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Runs an action that opens a modal window, hands that window to answer once it shows, or
        /// closes it where there is no answer; returns the window's type name and caption
        /// </summary>
        public static string Modal(Action action, Action<Form> answer = null)
        {
            string seen = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal) continue;
                    timer.Stop();
                    seen = f.GetType().Name + ": " + f.Text;
                    if (answer != null)
                        answer(f);
                    else
                        f.Close();
                    return;
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return seen;
        }
    }
}
