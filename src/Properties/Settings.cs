using System.Configuration;

namespace Eldevo_Page_Counter.Properties
{
    /// <summary>
    /// The user's saved settings; savedLang is the culture that the windows start in.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string savedLang
        {
            get
            {
                return (string)this["savedLang"];
            }
            set
            {
                this["savedLang"] = value;
            }
        }
    }
}
