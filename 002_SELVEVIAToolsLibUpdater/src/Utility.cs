/*
 * Restarts either the updater or the updated program with rebuilt arguments, then exits the
 * current process.
 */
using System;
using System.Diagnostics;

namespace SELVEVIA.Tools.LibUpdater
{
    public class Utility
    {
        public static void RestartApplication(string[] args, bool runUpdater)
        {
            string argv = string.Empty;

            if (runUpdater)
            {
                argv = string.Join(" ", args);
            }
            else
            {
                if (args.Length > 2)
                    argv = string.Join(" ", args, 2, args.Length - 2) + " ";

                argv += @"""" + Constant.KEY + @"""";
            }

            if (runUpdater)
            {
                Process.Start(Constant.EXEPATH, argv);
            }
            else
            {
                if (args.Length > 1)
                    Process.Start(args[1], argv);
            }

            Environment.Exit(0);
        }

        public static bool HasKey(string[] args, string KEY)
        {
            // A case-sensitive substring test on all arguments joined together, so KEY also
            // matches when it sits inside a longer argument.
            bool result = string.Join(" ", args).IndexOf(KEY) >= 0;

            return result;
        }
    }
}
