/*
 * Gives typed access to the user-scoped Language setting through one shared instance wrapped by
 * Synchronized. Language defaults to it-IT, and Session builds its starting culture from this
 * value.
 */
using System.Configuration;

namespace ObreTo.Properties
{
    /// <summary>
    /// Impostazioni dell'utente salvate tra un avvio e l'altro
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("it-IT")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }
    }
}
