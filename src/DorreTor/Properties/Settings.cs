namespace DorreTor.Properties {

    internal sealed partial class Settings {

        /// <summary>
        /// The update feed's address. The default points at this machine; App.config
        /// (DorreTor.dll.config beside the executable) can change it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8000/update.xml")]
        public string UpdateCheckLink {
            get {
                return ((string)(this["UpdateCheckLink"]));
            }
        }
    }
}
