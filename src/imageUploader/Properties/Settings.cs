/*
 * Stores the program's user-scoped settings through ApplicationSettingsBase: the upload server
 * address, the origin, destination and failed folders, and two server fields. The tests show
 * pathServer sent as the post's path field and paramServer appended to the upload query.
 */
using System.Configuration;

namespace imageUploader.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One shared instance, wrapped by Synchronized so that access through Default is locked;
        /// the tests change it from their own thread between program runs.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Values are kept per user, and until one is saved or set, rutaServer reads as the default
        /// address given here.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://localhost:8080")]
        public string rutaServer
        {
            get { return (string)this["rutaServer"]; }
            set { this["rutaServer"] = value; }
        }

        /// <summary>
        /// The folder and server fields default to an empty string rather than null.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string pathOriginal
        {
            get { return (string)this["pathOriginal"]; }
            set { this["pathOriginal"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string pathMover
        {
            get { return (string)this["pathMover"]; }
            set { this["pathMover"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string pathFallidas
        {
            get { return (string)this["pathFallidas"]; }
            set { this["pathFallidas"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string pathServer
        {
            get { return (string)this["pathServer"]; }
            set { this["pathServer"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string paramServer
        {
            get { return (string)this["paramServer"]; }
            set { this["paramServer"] = value; }
        }
    }
}
