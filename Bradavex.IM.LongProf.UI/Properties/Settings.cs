using System.ComponentModel;
using System.Configuration;

namespace Bradavex.IM.LongProf.UI.Properties {
    
    /// <summary>
    /// Mono ukládá nastavení, která mají dosud výchozí hodnotu, jako prázdná, a při dalším
    /// spuštění je pak čte prázdná. Před uložením se proto každé uživatelské nastavení přepíše
    /// svou vlastní hodnotou, aby se uložila skutečná hodnota.
    /// </summary>
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            foreach (SettingsProperty property in this.Properties) {
                if (property.Attributes[typeof(UserScopedSettingAttribute)] != null) {
                    this[property.Name] = this[property.Name];
                }
            }
        }
    }
}
