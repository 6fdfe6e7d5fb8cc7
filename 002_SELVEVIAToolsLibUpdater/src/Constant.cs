/*
 * Shared settings for the updater library: the marker arguments passed on restart, remote
 * endpoints, the executable name, user-facing messages and per-run paths.
 */
using System;

namespace SELVEVIA.Tools.LibUpdater
{
    public static class Constant
    {
        public static string TITLE = "";

        /// <summary>
        /// Utility.RestartApplication appends this marker, quoted, when relaunching the program,
        /// and Utility.HasKey looks for it in the arguments.
        /// </summary>
        public const string KEY = "LAUNCHED_BY_UPDATER";
        public const string KEY2 = "LAUNCHED_AFTER_UPDATER_ERROR";
        public const string KEY3 = "LAUNCHED_AFTER_KILL_SERVER_ERROR";

        // IP remoti del updater
        public const string REMOTEIP1 = "203.0.113.10";
        public const string REMOTEIP2 = "203.0.113.11";
        // URL remoto del updater
        public const string REMOTEURL = "update-host.example";

        public const string BASENAME = "AutoUpdater";
        public const string EXENAME = BASENAME + ".exe";

        public const string DATETIMEFORMAT = "yyyy-MM-dd HH:mm:ss";

        public const string CANCELORNOT = "Update is in progress. Do you really want to cancel?";
        public const string UPDATEOK = "Program needs to be restarted to complete the updating process. Please click 'OK' to restart the program!";
        public const string UPDATEERROR = "Update unsuccessfully!. The program will now restarts. Please try to update again.";

        // eseguibile parent
        public static string EXEPATH = "";

        /// <summary>
        /// A new GUID is made each time the class is initialised, so each run gets its own temp
        /// folder name; DownloadProgress appends the sector to it.
        /// </summary>
        public static string TEMPNAME = Guid.NewGuid().ToString();
    }
}
