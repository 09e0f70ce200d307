namespace Scroller.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public Settings() {
        }

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    }
}

namespace Scroller {
    
    
    internal class Functions {
        
        private static Scroller.MainForm mainForm;

        public static void SetMainform(Scroller.MainForm form) {
            mainForm = form;
        }
        
        public static string ColorToHex(System.Drawing.Color color) {
            string R = color.R.ToString("X");
            string G = color.G.ToString("X");
            string B = color.B.ToString("X");
            return (R.Length == 1 ? "0" : "") + R + (G.Length == 1 ? "0" : "") + G + (B.Length == 1 ? "0" : "") + B;
        }
        
        public static System.Drawing.Color HexToColor(string s) {
            if (s == null || s == "") {
                return System.Drawing.Color.Black;
            }
            else {
                int r = short.Parse(s.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                int g = short.Parse(s.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                int b = short.Parse(s.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                return System.Drawing.Color.FromArgb(r, g, b);
            }
        }

        public static int GetNextID(System.Collections.ArrayList list) {
            int maxID = 0;
            foreach (Message m in mainForm.messages) {
                if (m.id > maxID) {
                    maxID = m.id;
                }
            }
            return maxID + 1;
        }

        public static Message GetMessageFromID(int id) {
            foreach( Message m in mainForm.messages ) {
                if (m.id == id) {
                    return m;
                }
            }
            return null;
        }
    }
}
