/*
 * Holds the viewer's per-user settings in one shared instance: free-text strings for station and
 * table data, plus integer positions, sizes and splitter distances for a main window and a skimmer
 * window. Every property reads and writes the base class's value store under a key equal to its
 * own name. Until a value is assigned or loaded from the user's file, the attribute default is
 * returned. Callers reach everything through Default, so all of them share one store and one set
 * of unsaved changes.
 */
namespace FFTSpectrumViewer.Properties {
    
    
    /// <summary>
    /// The user settings, laid out as the settings designer does. App.config holds none of their
    /// defaults: with them there, Mono's Save writes the user's file without any value.
    /// The window sizes and splitter distances default to the forms' designer values: under Mono a
    /// width or height of 0 is not clamped as on Windows, and the docked grids then fail to draw.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the new instance so that reads and writes from several threads go
        /// through one lock. The wrapper is built once, when the class is first used, and the shown
        /// code never reassigns it.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Returns the same wrapped instance on every call, so a change made by one caller is seen
        /// by every other caller even before anything is saved.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Antenna {
            get {
                // The key must match the setting's name exactly. A misspelt key makes the indexer
                // throw SettingsPropertyNotFoundException instead of returning a default.
                return ((string)(this["Antenna"]));
            }
            set {
                // Assigning through the indexer first raises SettingChanging, and a handler that
                // cancels the event keeps the old value. The new value is written to the user's
                // file only when Save is called.
                this["Antenna"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string QTHLocator {
            get {
                return ((string)(this["QTHLocator"]));
            }
            set {
                this["QTHLocator"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Receiver {
            get {
                return ((string)(this["Receiver"]));
            }
            set {
                this["Receiver"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string REUTable {
            // The value is kept as one opaque string. Any structure inside it is parsed and
            // checked by whatever code reads it, not here.
            get {
                return ((string)(this["REUTable"]));
            }
            set {
                this["REUTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SkimmerTable {
            // Like REUTable, this is a single string whose content is only interpreted by its
            // readers.
            get {
                return ((string)(this["SkimmerTable"]));
            }
            set {
                this["SkimmerTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SkimmerRangeAzimuth {
            // Stored as text, not as numbers, so any parsing and range checking happen in the code
            // that reads it.
            get {
                return ((string)(this["SkimmerRangeAzimuth"]));
            }
            set {
                this["SkimmerRangeAzimuth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FTop {
            get {
                // The cast unboxes the value the settings provider converted from the attribute
                // string; for example, "0" becomes the int 0. A stored value of any other type
                // would throw InvalidCastException here.
                return ((int)(this["FTop"]));
            }
            set {
                this["FTop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FLeft {
            // Unlike width and height, a left or top of 0 is an ordinary coordinate, so 0 is kept
            // as the default for position.
            get {
                return ((int)(this["FLeft"]));
            }
            set {
                this["FLeft"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1400")]
        public int FWidth {
            // The 1400 by 900 default applies to each dimension on its own. A user file that holds
            // only FWidth = 1600 still yields FHeight = 900.
            get {
                return ((int)(this["FWidth"]));
            }
            set {
                this["FWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900")]
        public int FHeight {
            get {
                return ((int)(this["FHeight"]));
            }
            set {
                this["FHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("470")]
        public int Split1 {
            // Each splitter distance is defaulted and stored separately. A file holding only
            // Split1 = 500 therefore combines that value with the defaults 660, 200 and 340 for
            // Split2 to Split4.
            get {
                return ((int)(this["Split1"]));
            }
            set {
                this["Split1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("660")]
        public int Split2 {
            get {
                return ((int)(this["Split2"]));
            }
            set {
                this["Split2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int Split3 {
            get {
                return ((int)(this["Split3"]));
            }
            set {
                this["Split3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("340")]
        public int Split4 {
            get {
                return ((int)(this["Split4"]));
            }
            set {
                this["Split4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SkimmerTop {
            // The skimmer window keeps its own position, size and splitter distances apart from
            // the FTop to Split4 set. Storing one window's layout never changes the other's.
            get {
                return ((int)(this["SkimmerTop"]));
            }
            set {
                this["SkimmerTop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SkimmerLeft {
            get {
                return ((int)(this["SkimmerLeft"]));
            }
            set {
                this["SkimmerLeft"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1358")]
        public int SkimmerWidth {
            // The 1358 by 741 default, like FWidth and FHeight, is read back unchanged. No
            // clamping to the screen happens in this class.
            get {
                return ((int)(this["SkimmerWidth"]));
            }
            set {
                this["SkimmerWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("741")]
        public int SkimmerHeight {
            get {
                return ((int)(this["SkimmerHeight"]));
            }
            set {
                this["SkimmerHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("776")]
        public int SkimmerSplit1 {
            // The three skimmer splitter defaults are 776, 336 and 169 pixels. Each is stored
            // independently of the others.
            get {
                return ((int)(this["SkimmerSplit1"]));
            }
            set {
                this["SkimmerSplit1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("336")]
        public int SkimmerSplit2 {
            get {
                return ((int)(this["SkimmerSplit2"]));
            }
            set {
                this["SkimmerSplit2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("169")]
        public int SkimmerSplit3 {
            // The skimmer window keeps only three splitter distances, while the main window keeps
            // four, so the two sets cannot be copied one to one.
            get {
                return ((int)(this["SkimmerSplit3"]));
            }
            set {
                this["SkimmerSplit3"] = value;
            }
        }
    }
}
