namespace Scroller.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Scroller.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap exit {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("exit", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap help {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap info {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("info", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap minus {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("minus", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ok {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ok", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap plus {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("plus", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap tools {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools", resourceCulture)));
            }
        }
    }
}
