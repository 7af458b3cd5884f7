namespace Duplicate_Appointment_Remover.Properties {
    
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
            // Reading one value loads them all. Mono's settings provider resets only the values it
            // has loaded, so a Reset before any value was read would leave the saved ones as they are.
            object lvOnOff = this["OnOff"];
        }
        
        /// <summary>
        /// Marks every value as set before the values are written. Mono's settings provider writes a
        /// value still at its default as empty, which reads back as "" for the maximum duplicates
        /// and the seconds; on .NET this writes the same values it would have read.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            foreach (System.Configuration.SettingsPropertyValue lvValue in this.PropertyValues) {
                lvValue.PropertyValue = lvValue.PropertyValue;
            }
        }
    }
}
