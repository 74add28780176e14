namespace InfoPortalEX2.Properties {
    
    // Mono's settings provider writes every setting that was not assigned in this run as an empty
    // value, which replaces its default at the next start; so each setting is assigned its own
    // value before the settings are saved.
    internal sealed partial class Settings {
        
        public override void Save() {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
