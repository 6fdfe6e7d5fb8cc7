/*
 * Runs the console updater. On Windows NT it first removes the Close entry from the window's
 * system menu. It then reads positional command-line arguments and may end a process whose id it
 * is given. When six values are present it runs the AutoUpdater steps init, check, update and
 * SaveLocalSettings in that order, each gated on the success of the one before. After that it
 * reports the applied update to the server and restarts the client executable. When no arguments
 * are passed, nothing beyond logging happens.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;

using SELVEVIA.Tools.LibUpdater;
using System.ServiceModel;
using System.Xml.Serialization;
using System.IO;
using ProxyClient;

namespace UpdaterObreTo
{
  class Program
  {

    [DllImport("user32.dll")]
    static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

    [DllImport("user32.dll")]
    static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

    [DllImport("user32.dll")]
    static extern IntPtr RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);

    /// <summary>
    /// SC_CLOSE identifies the system menu's Close command; the MF_ flags select how EnableMenuItem
    /// and RemoveMenu address it.
    /// </summary>
    internal const uint SC_CLOSE = 0xF060;
    internal const uint MF_GRAYED = 0x00000001;
    internal const uint MF_BYCOMMAND = 0x00000000;

    /// <summary>
    /// Shared logger for Main; it is created after the menu calls, so only later steps can log.
    /// </summary>
    static AULogger AULog;

    static void Main(string[] args)
    {
      try
      {
        // Greys out and then removes Close from the system menu, so the window cannot be closed
        // that way while the update runs.
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
          IntPtr windowHandle = Process.GetCurrentProcess().MainWindowHandle;
          IntPtr hMenu = GetSystemMenu(windowHandle, false);
          EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED);
          RemoveMenu(hMenu, SC_CLOSE, MF_BYCOMMAND);
        }

        AULog = new AULogger();
        AULog.Add("UpdaterObreTo", "START UpdaterObreTo");

                    if (args != null && args.Length > 0)
                    {
          // Argument positions: 0 base client folder, 1 local file name, 2 OS, 3 client exe file
          // name, 4 environment, 5 base XML folder, 6 remote file name, 7 process id; any missing
          // position yields null.
          var OS = args.Length >= 3 ? args[2] : null;
          var localFileName = args.Length >= 2 ? args[1] : null;
          var baseFolderClient = args.Length >= 1 ? args[0] : null;
          var completeFileNameClientExe = args.Length >= 4 ? args[3] : null;
          var enviroment = args.Length >= 5 ? args[4] : null;
          var baseXmlFolder = args.Length >= 6 ? args[5] : null;
          // Defaults to "AutoUpdater.remote" when fewer than seven arguments are given.
          var remoteFileName = args.Length >= 7 ? args[6] : "AutoUpdater.remote";
          var processId = 0;
          if (args.Length >= 8)
          {
            // A non-numeric value leaves processId at 0, so no process is killed.
            Int32.TryParse(args[7], out processId);
            if (processId > 0)
            {
              try
              {
                AULog.Debug("UpdaterObreTo", "Killing Client Process n."+processId);
                // Errors such as an id that no longer exists are swallowed, and the update goes
                // ahead.
                Process.GetProcessById(processId).Kill();
              }
              catch { }
            }
          }
          var trimChars = " ,";
          char[] tc = trimChars.ToCharArray();

          // Requires the first six arguments to be non-empty; with fewer than six nothing is
          // updated or restarted.
          if (!String.IsNullOrEmpty(OS)
              && !String.IsNullOrEmpty(localFileName)
              && !String.IsNullOrEmpty(baseFolderClient)
              && !String.IsNullOrEmpty(completeFileNameClientExe)
              && !String.IsNullOrEmpty(enviroment)
              && !String.IsNullOrEmpty(baseXmlFolder)
             )
          {
            var u = new AutoUpdater(null, new Downloader());
            AULog.Add("UpdaterObreTo", "UpdaterObreTo init");

            AULog.Add("UpdaterObreTo", "Debug");
            AULog.Add("UpdaterObreTo", "localFileName =" + localFileName);
            AULog.Add("UpdaterObreTo", "baseFolderClient =" + baseFolderClient);
            AULog.Add("UpdaterObreTo", "callerSector =" + enviroment);
            AULog.Add("UpdaterObreTo", "baseXmlFolder =" + baseXmlFolder);
            AULog.Add("UpdaterObreTo", "remoteFileName =" + remoteFileName);


            // Each step runs only if the previous one returned true; a false from check or update
            // skips saving and server logging without an error message.
            if (u.init(localFileName, baseFolderClient, enviroment, baseXmlFolder, remoteFileName))
            {
              if (u.check(enviroment))
              {
                AULog.Add("UpdaterObreTo", "Update " + enviroment);
                if (u.update(enviroment, String.Empty))
                {
                  u.SaveLocalSettings();
                  // Scrive nel log server l'operazione di aggiornamento
                  try
                  {
                    var client = ProxyClient.ProxyFactory.Network2Proxy;
                    // Takes the first downloaded entry whose path ends in the client exe name; for
                    // a Version of "2.1" the message gets " [ver.2.1]", and for a null Version it
                    // gets " [ver.-]".
                    var file = u.DownloadedFiles.FirstOrDefault(a => !String.IsNullOrWhiteSpace(a.Path) && a.Path.EndsWith(@"ObreTo.exe"));
                    var versionMessage = String.Empty;
                    if (file != null)
                      versionMessage = " [ver." + (file.Version ?? "-") + "]";
                    client.LogMessage2Mivora(String.Format("Update applied to Client{0}: {1}", versionMessage, u.GetLocalInfo()), InfoType.Info);
                  }
                  catch (Exception ex)
                  {
                    // A failure to report to the server is only logged locally and does not stop
                    // the restart.
                    AULog.Add("UpdaterObreTo", "Problema invio log aggiornamento al server:" + ex.Message);
                  }
                }
              }

            }
            else
            {
              AULog.Add("UpdaterObreTo", "Init Updater Fallito");
            }

            // Runs whether or not the update succeeded, so the client is relaunched even after a
            // failed init.
            if (!String.IsNullOrEmpty(baseFolderClient) && !String.IsNullOrEmpty(completeFileNameClientExe))
            {
              var p = Path.Combine(baseFolderClient, completeFileNameClientExe);
              try
              {
                AULog.Add("UpdaterObreTo", "RESTART ObreTo");
                //qui devo restartare il processo ObreTo
                Process.Start(p, "LAUNCHED_BY_UPDATER");
              }
              catch (Exception ex)
              {
                AULog.Add("UpdaterObreTo", ex);
              }
              // The process exits with code 0 even when Process.Start threw.
              Environment.Exit(0);
            }
          }
          AULog.Debug("UpdaterObreTo", "UpdaterObreTo Closing");
                    }
      }
      catch (Exception ex)
      {
        AULog.Add("UpdaterObreTo", "UpdaterObreTo " + ex.Message);
      }

    }
  }
}
