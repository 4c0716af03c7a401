namespace FileSketcheR.Properties {
    using System;
    
    
    /// <summary>
    ///   Strongly typed access to the icons in Resources.resx.
    /// </summary>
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
                    resourceMan = new global::System.Resources.ResourceManager("FileSketcheR.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Icon Icon_Cycle_1 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Icon_Cycle_1", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon Icon_Cycle_2 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Icon_Cycle_2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon Icon_Cycle_3 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Icon_Cycle_3", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon Icon_Cycle_4 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Icon_Cycle_4", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon Icon_FileSketcheR {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Icon_FileSketcheR", resourceCulture)));
            }
        }
    }
}
