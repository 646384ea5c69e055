namespace Satolist.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point RootWindowLocation {
            get {
                return ((global::System.Drawing.Point)(this["RootWindowLocation"]));
            }
            set {
                this["RootWindowLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1160, 505")]
        public global::System.Drawing.Size RootWindowSize {
            get {
                return ((global::System.Drawing.Size)(this["RootWindowSize"]));
            }
            set {
                this["RootWindowSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("84")]
        public int CharactesListWidth1 {
            get {
                return ((int)(this["CharactesListWidth1"]));
            }
            set {
                this["CharactesListWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("153")]
        public int CharactersListWidth2 {
            get {
                return ((int)(this["CharactersListWidth2"]));
            }
            set {
                this["CharactersListWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int CharactersListWidth3 {
            get {
                return ((int)(this["CharactersListWidth3"]));
            }
            set {
                this["CharactersListWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("143")]
        public int CharactersListWidth4 {
            get {
                return ((int)(this["CharactersListWidth4"]));
            }
            set {
                this["CharactersListWidth4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("104")]
        public int DefaultSaveDataWidth1 {
            get {
                return ((int)(this["DefaultSaveDataWidth1"]));
            }
            set {
                this["DefaultSaveDataWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("153")]
        public int DefaultSaveDataWidth2 {
            get {
                return ((int)(this["DefaultSaveDataWidth2"]));
            }
            set {
                this["DefaultSaveDataWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("96")]
        public int SaoriListWidth1 {
            get {
                return ((int)(this["SaoriListWidth1"]));
            }
            set {
                this["SaoriListWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("82")]
        public int SaoriListWidth2 {
            get {
                return ((int)(this["SaoriListWidth2"]));
            }
            set {
                this["SaoriListWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("78")]
        public int SaoriListWidth3 {
            get {
                return ((int)(this["SaoriListWidth3"]));
            }
            set {
                this["SaoriListWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("56")]
        public int EventListWidth1 {
            get {
                return ((int)(this["EventListWidth1"]));
            }
            set {
                this["EventListWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("450")]
        public int EventListWidth2 {
            get {
                return ((int)(this["EventListWidth2"]));
            }
            set {
                this["EventListWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("266")]
        public int EventListWidth3 {
            get {
                return ((int)(this["EventListWidth3"]));
            }
            set {
                this["EventListWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("106")]
        public int EventListWidth4 {
            get {
                return ((int)(this["EventListWidth4"]));
            }
            set {
                this["EventListWidth4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int RecvListWidth1 {
            get {
                return ((int)(this["RecvListWidth1"]));
            }
            set {
                this["RecvListWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int RecvListWidth2 {
            get {
                return ((int)(this["RecvListWidth2"]));
            }
            set {
                this["RecvListWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("460")]
        public int RecvListWidth3 {
            get {
                return ((int)(this["RecvListWidth3"]));
            }
            set {
                this["RecvListWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("85")]
        public int RecvListWidth4 {
            get {
                return ((int)(this["RecvListWidth4"]));
            }
            set {
                this["RecvListWidth4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("803, 287")]
        public global::System.Drawing.Size RecvSize {
            get {
                return ((global::System.Drawing.Size)(this["RecvSize"]));
            }
            set {
                this["RecvSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point RecvLocation {
            get {
                return ((global::System.Drawing.Point)(this["RecvLocation"]));
            }
            set {
                this["RecvLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int ReferenceWidth1 {
            get {
                return ((int)(this["ReferenceWidth1"]));
            }
            set {
                this["ReferenceWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("136")]
        public int ReferenceWidth2 {
            get {
                return ((int)(this["ReferenceWidth2"]));
            }
            set {
                this["ReferenceWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("241")]
        public int ReferenceWidth3 {
            get {
                return ((int)(this["ReferenceWidth3"]));
            }
            set {
                this["ReferenceWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("166")]
        public int ReferenceWidth4 {
            get {
                return ((int)(this["ReferenceWidth4"]));
            }
            set {
                this["ReferenceWidth4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("151")]
        public int ReferenceWidth5 {
            get {
                return ((int)(this["ReferenceWidth5"]));
            }
            set {
                this["ReferenceWidth5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("104")]
        public int ReplaceWidth1 {
            get {
                return ((int)(this["ReplaceWidth1"]));
            }
            set {
                this["ReplaceWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("97")]
        public int ReplaceWidth2 {
            get {
                return ((int)(this["ReplaceWidth2"]));
            }
            set {
                this["ReplaceWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int ReplaceWidth3 {
            get {
                return ((int)(this["ReplaceWidth3"]));
            }
            set {
                this["ReplaceWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int SearchResultWidth1 {
            get {
                return ((int)(this["SearchResultWidth1"]));
            }
            set {
                this["SearchResultWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int SearchResultWidth2 {
            get {
                return ((int)(this["SearchResultWidth2"]));
            }
            set {
                this["SearchResultWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("367")]
        public int SearchResultWidth3 {
            get {
                return ((int)(this["SearchResultWidth3"]));
            }
            set {
                this["SearchResultWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115")]
        public int SearchResultWidth4 {
            get {
                return ((int)(this["SearchResultWidth4"]));
            }
            set {
                this["SearchResultWidth4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("407, 183")]
        public global::System.Drawing.Size SurfaceViewerListSize {
            get {
                return ((global::System.Drawing.Size)(this["SurfaceViewerListSize"]));
            }
            set {
                this["SurfaceViewerListSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("146")]
        public int ValSetterWidth1 {
            get {
                return ((int)(this["ValSetterWidth1"]));
            }
            set {
                this["ValSetterWidth1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("69")]
        public int ValSetterWidth3 {
            get {
                return ((int)(this["ValSetterWidth3"]));
            }
            set {
                this["ValSetterWidth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState RootWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["RootWindowState"]));
            }
            set {
                this["RootWindowState"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int ValSetterWidth2 {
            get {
                return ((int)(this["ValSetterWidth2"]));
            }
            set {
                this["ValSetterWidth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("114, 353")]
        public global::System.Drawing.Size SurfaceViewerListSize1 {
            get {
                return ((global::System.Drawing.Size)(this["SurfaceViewerListSize1"]));
            }
            set {
                this["SurfaceViewerListSize1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("81, 353")]
        public global::System.Drawing.Size SurfaceViewerBindSize {
            get {
                return ((global::System.Drawing.Size)(this["SurfaceViewerBindSize"]));
            }
            set {
                this["SurfaceViewerBindSize"] = value;
            }
        }
    }
}
