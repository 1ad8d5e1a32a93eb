namespace Devart.SytaTor.Shell.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Devart.SytaTor.Shell.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentCulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AfterActiveTab {
            get {
                return ResourceManager.GetString("AfterActiveTab", resourceCulture);
            }
        }
        
        internal static string BeforeActiveTab {
            get {
                return ResourceManager.GetString("BeforeActiveTab", resourceCulture);
            }
        }
        
        internal static string FirstInActiveGroup {
            get {
                return ResourceManager.GetString("FirstInActiveGroup", resourceCulture);
            }
        }
        
        internal static string LastInActiveGroup {
            get {
                return ResourceManager.GetString("LastInActiveGroup", resourceCulture);
            }
        }
        
        internal static string TabsAndWindows {
            get {
                return ResourceManager.GetString("TabsAndWindows", resourceCulture);
            }
        }
        
        internal static string TabsAndWindowsDescription {
            get {
                return ResourceManager.GetString("TabsAndWindowsDescription", resourceCulture);
            }
        }
    }
}
