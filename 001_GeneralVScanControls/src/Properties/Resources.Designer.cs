namespace General_V_Scan_Controls.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("General_V_Scan_Controls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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
        
        internal static System.Drawing.Bitmap Arrow_right {
            get {
                object obj = ResourceManager.GetObject("Arrow_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap checkmark_ok {
            get {
                object obj = ResourceManager.GetObject("checkmark_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_NoBattery {
            get {
                object obj = ResourceManager.GetObject("Single_NoBattery", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Plugged {
            get {
                object obj = ResourceManager.GetObject("Single_Plugged", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_0 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_1 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_2 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_3 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_4 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_5 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_6 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_7 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_Charge_8 {
            get {
                object obj = ResourceManager.GetObject("Single_Charge_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_0 {
            get {
                object obj = ResourceManager.GetObject("Single_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_1 {
            get {
                object obj = ResourceManager.GetObject("Single_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_2 {
            get {
                object obj = ResourceManager.GetObject("Single_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_3 {
            get {
                object obj = ResourceManager.GetObject("Single_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_4 {
            get {
                object obj = ResourceManager.GetObject("Single_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_5 {
            get {
                object obj = ResourceManager.GetObject("Single_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_6 {
            get {
                object obj = ResourceManager.GetObject("Single_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_7 {
            get {
                object obj = ResourceManager.GetObject("Single_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Single_8 {
            get {
                object obj = ResourceManager.GetObject("Single_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
