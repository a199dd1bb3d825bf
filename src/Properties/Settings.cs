using System.ComponentModel;
using System.Configuration;

namespace DrataNix.Properties
{
    /// <summary>
    /// Handles the events of the settings class.
    /// </summary>
    internal sealed partial class Settings
    {
        public Settings()
        {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }

        /// <summary>
        /// Sets every setting to its own value before a save. Mono saves a setting that was only
        /// read, and never set, as an empty value; set, each one is saved as it is.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
        {
            foreach (SettingsProperty property in this.Properties)
            {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
