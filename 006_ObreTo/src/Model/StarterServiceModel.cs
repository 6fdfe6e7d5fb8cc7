/*
 * Runs the client's startup steps against the server: checking for updates, the two-stage
 * auto-update of the updater library and then the client, and starting the GO management and
 * catalog services. Each Start method returns at once and reports its outcome only through events,
 * which are mostly raised from thread-pool tasks, so handlers that touch the UI must marshal to
 * its thread. StartUpdate reads appSettings, updates the updater's own sector first, then checks
 * the client sector and either hands the updater path and arguments to ExistUpdateEvent or raises
 * StartedUpdateEvent. Failures are logged and turned into StartedUpdateEvent or
 * ErrorConnectionEvent rather than thrown.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using SELVEVIA.Tools.LibUpdater;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.Model
{
  /// <summary>
  /// UpdateProxy, GoProxy, CatalogProxy, IsDisposed and ManageException are inherited members; this
  /// class only decides when to call them and which event to raise with the result.
  /// </summary>
  public class StarterServiceModel : BaseModel
  {
    #region Public Event
    /// <summary>
    /// Risultato<True/False> dell'aggiornamento completo
    /// </summary>
    public event EventHandler StartedGoManagementEvent;
    /// <summary>
    /// Risultato<True/False> del servizio completo
    /// </summary>
    public event EventHandler StartedCatalogEvent;

    /// <summary>
    /// Segnala il termine della procedura di aggiornamento
    /// </summary>
    public event EventHandler StartedUpdateEvent;

    /// <summary>
    /// Segnala la presenza di un aggiornamento del Client (percorso dell'updater e argomenti)
    /// </summary>
    public event EventHandler ExistUpdateEvent;

    /// <summary>
    /// Il Model restituisce lo stato della transazione
    /// </summary>
    public event EventHandler ErrorConnectionEvent;
    #endregion

    #region Public Method

    /// <summary>
    /// Synchronous check that asks the update channel only when the dynamic proxy factory reports
    /// the server alive. It returns false both when the server is down and when any exception is
    /// thrown, so false does not tell "no update" apart from "could not check".
    /// </summary>
    public bool CheckUpdate()
    {
      IUpdateChannel updateProxy = null;
      try
      {
        if (ProxyClient.DynamicProxyFactory.IsServerAlive)
        {
          updateProxy = UpdateProxy;
          return updateProxy.CheckUpdate();
        }
        Session.Instance.GoLog.Debug(this,
                                      "Not ProxyFactory.IsServerAlive => impossibile stabilire un channel per il CheckUpdate!");
        return false;
      }
      catch (Exception ex)
      {
        Session.Instance.GoLog.Trace(this, ex);
        return false;
      }
    }

    /// <summary>
    /// Imposta l'aggiornamento totale
    /// </summary>
    public void StartUpdate()
    {
      try
      {
        // il server deve salvare insieme a to_exec, anche
        // il comando da eseguire per aggiornare il client
        // inoltre aggiorna in automatico se necessario anche 
        //  - la libreria 
        string executionFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        // Reads the exe's own config file. Each missing key keeps the default set below, so an
        // empty appSettings still runs with null names and CommonApplicationData as the XML
        // folders.
        Configuration conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        AppSettingsSection appSection = (AppSettingsSection)conf.GetSection("appSettings");

        // dati codificati come default
        string updProgramName = null;
        // Base folder for the updater is CommonApplicationData when the client itself runs from
        // under it. Otherwise it is the 32-bit Program Files; PROGRAMFILES(X86) exists only on
        // 64-bit Windows, hence the fallback to ProgramFiles. Example: a client in
        // C:\ProgramData\App gives C:\ProgramData, and UpdProgramPath is then appended to it.
        string updProgramPath = !String.IsNullOrEmpty(executionFolder) && executionFolder.Contains(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) ? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) : Environment.GetEnvironmentVariable("PROGRAMFILES(X86)") ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        string updSector = null;
        string mySector = null;
        string appSector2Update = null;
        string localFileName = null;
        string remoteFileName = null;
        string baseXmlFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        string baseXmlUpdaterFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        if (appSection.Settings.AllKeys.Contains("UpdProgramName"))
        {
          updProgramName = appSection.Settings["UpdProgramName"].Value;
        }
        if (appSection.Settings.AllKeys.Contains("UpdProgramPath"))
        {
          // Path.Combine returns the second part unchanged when it is an absolute path, so a
          // rooted UpdProgramPath replaces the base chosen above.
          updProgramPath = Path.Combine(updProgramPath, appSection.Settings["UpdProgramPath"].Value);
        }
        if (appSection.Settings.AllKeys.Contains("UpdSector"))
        {
          updSector = appSection.Settings["UpdSector"].Value;
        }
        if (appSection.Settings.AllKeys.Contains("MySector"))
        {
          mySector = appSection.Settings["MySector"].Value;
        }
        if (appSection.Settings.AllKeys.Contains("AppSector2Update")) // item chiave di tutto il settore di aggiornamento 
        {
          appSector2Update = appSection.Settings["AppSector2Update"].Value; // nome applicazione da cercare nell'xml
        }
        // cartella locale per il salvataggio dell'xml di info aggiornamento 
        if (appSection.Settings.AllKeys.Contains("BaseXmlFolder"))
        {
          // Both XML folders are created on demand, and only when configured. Without the key they
          // stay CommonApplicationData itself.
          baseXmlFolder = Path.Combine(baseXmlFolder, appSection.Settings["BaseXmlFolder"].Value);
          if (!Directory.Exists(baseXmlFolder))
            Directory.CreateDirectory(baseXmlFolder);
        }

        if (appSection.Settings.AllKeys.Contains("BaseXmlUpdaterFolder"))
        {
          baseXmlUpdaterFolder = Path.Combine(baseXmlUpdaterFolder, appSection.Settings["BaseXmlUpdaterFolder"].Value);
          if (!Directory.Exists(baseXmlUpdaterFolder))
            Directory.CreateDirectory(baseXmlUpdaterFolder);
        }

        // xml attuale con elencate tutte le dll di nostro interesse
        if (appSection.Settings.AllKeys.Contains("LocalFileName"))
        {
          localFileName = appSection.Settings["LocalFileName"].Value;
        }
        // xml da scaricare con elencate tutte le dll del server
        if (appSection.Settings.AllKeys.Contains("RemoteFileName"))
        {
          remoteFileName = appSection.Settings["RemoteFileName"].Value;
        }
        // Start Process Update
        // Attenzione il file xml locale viene salvato in una cartella mentre il Client 
        //  ed il LibUpdater sono in un'altra cartella che di norma dovrebbe essere del 
        //  tipo "C:\Program Files (x86)\ATNIS"
        Assembly executable = Assembly.GetExecutingAssembly();
        string applicationName = executable.GetName().Name;
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        // Returning here raises no event, so StartedUpdateEvent is not fired on this path.
        if (identity == null)
          return;// Termina subito perché in questo caso l'aggiornamento può continuare solo ad Authenticazione raggiunta.

        // Write access is assumed when the user is an administrator or when the updater folder
        // lies under CommonApplicationData. Any other case skips the update and signals completion
        // straight away.
        WindowsPrincipal principal = new WindowsPrincipal(identity);
        // utente deve essere amministratore ma basta che abbia diritti di scrittura nella cartella di aggiornamento
        if (principal.IsInRole(WindowsBuiltInRole.Administrator) || updProgramPath.Contains(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)))
        {
          try
          {
            TaskFactory fc = Task.Factory;
            // The whole update runs on a thread-pool task, so StartUpdate returns before any event
            // is raised. The OnlyOnFaulted continuation logs an exception escaping the task and
            // still raises StartedUpdateEvent, so startup is not left waiting.
            fc.StartNew(() =>
                          {
                            AutoUpdater update = new AutoUpdater(null, new ObreTo.Utilities.Downloader());
                            // The first pass targets the updater's own sector, with its files in
                            // updProgramPath and its XML in baseXmlUpdaterFolder. The client is
                            // checked only when this init succeeds.
                            if (update.init(localFileName, updProgramPath, updSector, baseXmlUpdaterFolder, remoteFileName))
                            {
                              Session.Instance.AuLog.Add(this, "Init AutoUpdater su UpdaterObreTo");
                              Session.Instance.AuLog.Add(this, updProgramPath);
                              // Check LibUpdater
                              if (update.check(updSector))
                              {
                                Session.Instance.AuLog.Add(this, "Found update for LibUpdater");
                                // Local settings are saved only after a successful update, so a
                                // failed update leaves the local XML untouched.
                                if (update.update(updSector, string.Empty))
                                  update.SaveLocalSettings();
                              }
                              // Check Client
                              Session.Instance.AuLog.Add(this, "Check update for Client");
                              // init Client
                              if (update.init(localFileName, executionFolder, mySector, baseXmlFolder, remoteFileName))
                              {
                                // Check Client
                                if (update.check(mySector))
                                {
                                  Session.Instance.AuLog.Add(this, "Found update for Client");
                                  // The client is not updated in-process; the updater executable
                                  // and its command line are built instead. A missing
                                  // UpdProgramName yields a file name of just ".exe".
                                  string filepath = Path.Combine(updProgramPath, updProgramName + ".exe");
                                  // Example with sample settings: "C:\App" local.xml Sector
                                  // Client.exe Client "C:\ProgramData\X" remote.xml 1234. The two
                                  // folders are quoted because they may contain spaces, the
                                  // application name gets ".exe" appended, and the last value is
                                  // this process id.
                                  string args = string.Format("\"{0}\" {1} {2} {3}.exe {4} \"{5}\" {6} {7}", executionFolder, localFileName, appSector2Update, applicationName, mySector, baseXmlFolder, remoteFileName, Process.GetCurrentProcess().Id);
                                  Session.Instance.AuLog.Add(this, "Client Update Thread Process id " + Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture));
                                  
                                  string[] tupla = new string[] {filepath, args};
                                  // When there is a subscriber, StartedUpdateEvent is not raised
                                  // here. The subscriber receives a two-element string array
                                  // {updater path, arguments} as the sender and decides what
                                  // follows.
                                  if (ExistUpdateEvent != null)
                                  {
                                    ExistUpdateEvent(tupla, EventArgs.Empty);
                                  }
                                  else
                                  {
                                    OnStartUpdateComplete();
                                  }
                                  
                                }
                                else
                                {
                                  // Every path that does not hand over to ExistUpdateEvent ends in
                                  // OnStartUpdateComplete, so startup continues whether or not an
                                  // update was found.
                                  OnStartUpdateComplete();
                                }
                              }
                              else
                                OnStartUpdateComplete();
                            }
                            else
                            {
                              Session.Instance.AuLog.Add(this, "Init Updater Fallito");
                              OnStartUpdateComplete();
                            }
                          }).ContinueWith(t => { Session.Instance.GoLog.Trace(this, t.Exception); OnStartUpdateComplete(); }, TaskContinuationOptions.OnlyOnFaulted);
          }
          catch (Exception ex)
          {
            // Only the scheduling of the task is covered here; exceptions inside the task go to
            // the continuation above.
            Session.Instance.GoLog.Trace(this, ex);
          }
        }
        else
        {
          // Non posso pubblicare nessun evento di fare l'aggiornamento significa bloccare l'avvio di GO
          OnStartUpdateComplete();
        }
      }
      catch (Exception ex)
      {
        // Non posso pubblicare nessun evento di fare l'aggiornamento significa bloccare l'avvio di GO
        Session.Instance.GoLog.Trace(this, ex);
        OnStartUpdateComplete();
      }
    }

    /// <summary>
    /// Raises StartedUpdateEvent. If a handler throws, the exception is logged and reported through
    /// ErrorConnectionEvent as ErrorLevel.ServerNotFound.
    /// </summary>
    private void OnStartUpdateComplete()
    {
      try
      {
        // Risultato True or false di tutta l'operazione di aggiornamento
        if (StartedUpdateEvent != null)
        {
          StartedUpdateEvent(this, EventArgs.Empty);
        }
      }
      catch (Exception ex)
      {
        Session.Instance.GoLog.Trace(this, ex);
        if (ErrorConnectionEvent != null)
        {
          ErrorConnectionEvent(ErrorLevel.ServerNotFound, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Avvia il servizio gestione di GO
    /// </summary>
    public void StartGoManagement()
    {
      IGoManagementChannel channel = null;
      try
      {
        // After disposal the call does nothing and raises no event.
        if (!IsDisposed)
        {
          TaskFactory fc = Task.Factory;
          fc.StartNew(() =>
                       {
                          try
                          {
                            // A NullReferenceException here, for example from a null GoProxy, is
                            // reported as ServerNotFound. Any other exception goes to
                            // ManageException.
                            channel = GoProxy;
                            OnGoManagementStarted(channel.StartService());
                          }
                          catch (NullReferenceException)
                          {
                            if (ErrorConnectionEvent != null)
                            {
                              ErrorConnectionEvent(ErrorLevel.ServerNotFound, EventArgs.Empty);
                            }
                          }
                          catch (Exception ex)
                          {
                            ManageException(ex);
                          }
                       }
                       );
        }
      }
      catch (Exception ex)
      {
        // Reached only if scheduling the task fails; errors inside the task never get here.
        Session.Instance.GoLog.Trace(this, ex);
        // Notifico con evento 
        if (ErrorConnectionEvent != null)
        {
          ErrorConnectionEvent(ErrorLevel.ServerNotFound, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// True raises StartedGoManagementEvent, and false is reported as ErrorLevel.DbConnection. An
    /// exception from a StartedGoManagementEvent handler is also reported as DbConnection.
    /// </summary>
    private void OnGoManagementStarted(bool result)
    {
      try
      {
        // Risultato True or false di tutta l'operazione di aggiornamento
        if (result)
        {
          if (StartedGoManagementEvent != null)
          {
            StartedGoManagementEvent(this, EventArgs.Empty);
          }
        }
        else if (ErrorConnectionEvent != null)
        {
          ErrorConnectionEvent(ErrorLevel.DbConnection, EventArgs.Empty);
        }
      }
      catch (Exception ex)
      {
        Session.Instance.GoLog.Trace(this, ex);
        if (ErrorConnectionEvent != null)
        {
          ErrorConnectionEvent(ErrorLevel.DbConnection, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Follows the same flow as StartGoManagement but has no NullReferenceException case, so every
    /// exception inside the task goes to ManageException.
    /// </summary>
    public void StartCatalog()
    {
      ICatalogChannel channel = null;
      try
      {
        if (!IsDisposed)
        {
          TaskFactory fc = Task.Factory;
          fc.StartNew(() =>
                      {
                        try
                        {
                          channel = CatalogProxy;
                          OnCatalogStarted(channel.StartService());
                        }
                        catch (Exception ex)
                        {
                          ManageException(ex);
                        }
                      }
            );
        }
      }
      catch (Exception ex)
      {
        Session.Instance.GoLog.Trace(this, ex);
        // Notifico con evento 
        if (ErrorConnectionEvent != null)
        {
          // Here ErrorConnectionEvent gets the model itself as sender, not an ErrorLevel value.
          ErrorConnectionEvent(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// True raises StartedCatalogEvent, while false and handler exceptions raise
    /// ErrorConnectionEvent. ErrorConnectionEvent handlers must check the sender type: from this
    /// path it is the model, from StartGoManagement and OnStartUpdateComplete it is an ErrorLevel.
    /// </summary>
    private void OnCatalogStarted(bool result)
    {
      try
      {
        // Risultato True or false di tutta l'operazione di aggiornamento
        if (result)
        {
          if (StartedCatalogEvent != null)
          {
            StartedCatalogEvent(this, EventArgs.Empty);
          }
        }
        else if (ErrorConnectionEvent != null)
        {
          ErrorConnectionEvent(this, EventArgs.Empty);
        }
      }
      catch (Exception ex)
      {
        Session.Instance.GoLog.Trace(this, ex);
        // Notifico con evento 
        if (ErrorConnectionEvent != null)
        {
          ErrorConnectionEvent(this, EventArgs.Empty);
        }
      }
    }
    #endregion
  }
}
