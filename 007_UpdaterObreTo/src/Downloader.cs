/*
 * Implements the updater's remote-access hooks over a channel taken from ProxyFactory.UpdateProxy:
 * one method fetches the remote XML description file and the other copies a single remote file to
 * a local path. Both methods take a fresh channel per call and release it in a finally block. The
 * channel is closed normally only when it is not faulted and ProxyFactory.IsServerAlive is true;
 * otherwise it is aborted, and it is disposed in every case. Errors are logged rather than thrown,
 * so callers see null or false instead of an exception.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

using SELVEVIA.Tools.LibUpdater;
using ProxyClient;
using System.ServiceModel;
using System.Configuration;

namespace UpdaterObreTo
{
  internal class Downloader : DownloadProgress
  {
    
    /// <summary>
    /// Returns the stream from the server, or null if reading the configuration or the remote call
    /// throws.
    /// </summary>
    public override Stream GetRemoteXmlFile(String path)
    {
      IUpdateChannel channel = null;
      try
      {
        var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        var appSettings = (AppSettingsSection)configuration.GetSection("appSettings");
        // Starts empty so that Path.Combine leaves the path unchanged when the key is missing;
        // with ServerXmlFolder set to "xml" and path "a.xml", the request on Windows becomes
        // "xml\a.xml".
        string serverXmlFolder = "";
        if (appSettings.Settings.AllKeys.Contains("ServerXmlFolder"))
        {
          serverXmlFolder = Path.Combine(serverXmlFolder, appSettings.Settings["ServerXmlFolder"].Value);
        }
        channel = ProxyClient.ProxyFactory.UpdateProxy;
        AULog.Add("UpdaterObreTo", "PATH REMOTE XML FILE = " + Path.Combine(serverXmlFolder, path));

        return channel.GetRemoteXmlFile(Path.Combine(serverXmlFolder, path));
      }
      catch (Exception ex)
      {
        AULog.Add("UpdaterObreTo", "Errore in UpdaterObreTo.GetRemoteXmlFile " + ex.Message);
        return null;
      }
      finally
      {
        // Runs on success and on error, so the channel is released whichever path the try block
        // took.
        if (channel != null)
        {
          var ok = false;
          try
          {
            // Close is attempted only on a healthy channel with a reachable server; ok stays false
            // otherwise, and also when Close throws, so that the channel is aborted below.
            if (channel.State != CommunicationState.Faulted && ProxyFactory.IsServerAlive)
            {
              // Si Ignora l'errore di chiusura del canale di comunicazione totalmente fuori dalla responsabilit√† dell'utente
              channel.Close();
              ok = true;
            }
          }
          catch (Exception ex)
          {
            // A failed Close is only traced; execution continues in the inner finally.
            AULog.Trace(this, ex);
          }
          finally
          {
            if (channel != null)
            {
              // Dispose runs whether the channel was closed or aborted.
              if (!ok)
                // Non si fa l'abort quando ProxyFactory.IsServerAlive perch√© viene lanciata eccezione sulla
                // client-side quando il server Koala non √® disponibile
                channel.Abort();
              ((IDisposable)channel).Dispose();
              channel = null;
            }
          }
        }
      }

    }

    /// <summary>
    /// Downloads remoteFile.Path from the server into localPath, creating or overwriting that file;
    /// returns true once ReadWriteStream has run, false on a null stream or any exception.
    /// </summary>
    public override bool startDownload(String localPath, DownloadFileInfo remoteFile)
    {

      IUpdateChannel channel = null;
      try
      {
        channel = ProxyClient.ProxyFactory.UpdateProxy;
        // The whole remote file is requested in one call using its path as given, with no
        // ServerXmlFolder prefix.
        var stream = channel.GetFile(remoteFile.Path); // Scarico l'intero file

        if (stream != null)
        {
          FileStream fileStream = new FileStream(localPath, FileMode.Create, FileAccess.Write);
          ReadWriteStream(stream, fileStream);
          return true;
        }
        // A null stream means the server returned nothing, so no local file is created.
        return false;
      }
      catch (Exception ex)
      {
        AULog.Add(this, ex);
        return false;
      }
      finally
      {
        // Same release sequence as in GetRemoteXmlFile: Close when the channel is healthy,
        // otherwise Abort, then Dispose.
        if (channel != null)
        {
          var ok = false;
          try
          {
            if (channel.State != CommunicationState.Faulted && ProxyFactory.IsServerAlive)
            {
              // Si Ignora l'errore di chiusura del canale di comunicazione totalmente fuori dalla responsabilit√† dell'utente
              channel.Close();
              ok = true;
            }
          }
          catch (Exception ex)
          {
            AULog.Trace(this, ex);
          }
          finally
          {
            if (channel != null)
            {
              if (!ok)
                // Non si fa l'abort quando ProxyFactory.IsServerAlive perch√© viene lanciata eccezione sulla
                // client-side quando il server Koala non √® disponibile
                channel.Abort();
              ((IDisposable)channel).Dispose();
              channel = null;
            }
          }
        }
      }

    }
  }
}
