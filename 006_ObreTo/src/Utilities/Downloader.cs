/*
 * Fetches update files from a remote service through a proxy from DynamicProxyFactory.
 * GetRemoteXmlFile builds the remote XML path from an optional configured folder and returns the
 * service stream. startDownload copies a remote file into a local file. Both methods get a fresh
 * proxy on each call, and their finally blocks shut it down and dispose it whether the call
 * succeeded or failed.
 */
using System;
using System.Linq;
using System.Configuration;
using System.IO;
using ObreTo.Service;
using System.Globalization;
using SELVEVIA.Tools.LibUpdater;
using ProxyClient;
using System.ServiceModel;

namespace ObreTo.Utilities
{
	internal class Downloader : DownloadProgress
	{
		public override Stream GetRemoteXmlFile(string path)
		{
			// Reads the executable's own config each time, so an edited ServerXmlFolder takes
			// effect on the next call without a restart.
			Configuration conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			var keys = (AppSettingsSection)conf.GetSection("appSettings");

			// With no ServerXmlFolder key, the path passed in is used unchanged; with key value
			// "xml" and path "a.xml" the request is for "xml\a.xml".
			string pathOfRemoteFolder = "";
			if (keys.Settings.AllKeys.Contains("ServerXmlFolder"))
			{
				pathOfRemoteFolder = Path.Combine(pathOfRemoteFolder, keys.Settings["ServerXmlFolder"].Value);
			}

		    AULog.Add(this, "PATH REMOTE XML FILE = " + Path.Combine(pathOfRemoteFolder, path).ToString(CultureInfo.InvariantCulture));
			
            IUpdateChannel proxy = null;

            try
            {
                proxy = DynamicProxyFactory.UpdateProxy;
                return proxy.GetRemoteXmlFile(Path.Combine(pathOfRemoteFolder, path));
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
                // On any failure the caller gets an empty stream, not an exception or null.
                return new MemoryStream();
            }
            finally
            {

                if (proxy != null)
                {
                    bool isClosed = false;
                    try
                    {
                        // A graceful Close is tried only on a channel that is not faulted and
                        // whose server is reported alive.
                        if ((proxy.State != CommunicationState.Faulted) && (DynamicProxyFactory.IsServerAlive))
                        {
                            proxy.Close();
                            isClosed = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Session.Instance.GoLog.Trace(this, ex);
                    }
                    finally
                    {
                        if (proxy != null)
                        {
                            // Any proxy that was not closed cleanly, including when Close threw,
                            // is aborted so the channel is not left half open before Dispose.
                            if (!isClosed) proxy.Abort();
                            proxy.Dispose();
                            proxy = null;
                        }
                    }
                }
            }
        }
		
			
		public override bool startDownload(string localPath, DownloadFileInfo remoteFile)
		{
            IUpdateChannel proxy = null;

            try
			{
                proxy = DynamicProxyFactory.UpdateProxy;
                Stream fromStream = proxy.GetFile(remoteFile.Path);

				// A null stream from the service counts as a failed download, and no local file is
				// created.
				if (fromStream != null)
				{
					// FileMode.Create overwrites any existing file at localPath.
					var toStream = new FileStream(localPath, FileMode.Create, FileAccess.Write);
					this.ReadWriteStream(fromStream, toStream);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				AULog.Add(this, "---ERRORE Downloader.startDownload " + ex.Message);
				return false;
			}
            finally
            {
                if (proxy != null)
                {
                    bool isClosed = false;
                    try
                    {
                        if ((proxy.State != CommunicationState.Faulted) && (DynamicProxyFactory.IsServerAlive))
                        {
                            proxy.Close();
                            isClosed = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Session.Instance.GoLog.Trace(this, ex);
                    }
                    finally
                    {
                        if (proxy != null)
                        {
                            if (!isClosed) proxy.Abort();
                            proxy.Dispose();
                            proxy = null;
                        }
                    }
                }
            }
		}
	}

}
