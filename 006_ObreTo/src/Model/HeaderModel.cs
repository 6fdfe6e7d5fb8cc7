/*
 * Keeps the current user's header image file available locally and mirrors changes on the printer
 * service. CheckHeaderFileAsync decides whether there is anything to fetch. GetHeaderFileAsync
 * downloads the image on a background task only when the local file is absent, and
 * OnGetHeaderFileStreamCompleted writes it to disk and raises OnGetHeaderFileCompleted. Saving and
 * removal are fire-and-forget: they raise no event, and service failures go to ManageException.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    public class HeaderModel : BaseModel
    {
        public event EventHandler OnGetHeaderFileCompleted;

        public void CheckHeaderFileAsync()
        {
            var header = Session.Instance.CurrentUser.Image;

            // With no image or a blank file name, the event is raised at once on the caller's
            // thread, so waiting callers are released without a service call.
            if (header == null || string.IsNullOrWhiteSpace(header.Filename))
            {
                if (OnGetHeaderFileCompleted != null) OnGetHeaderFileCompleted(this, EventArgs.Empty);
            }
            else
            {
                GetHeaderFileAsync(header);
            }
        }

        public void GetHeaderFileAsync(HeaderImage header)
        {
            try
            {
                // When the file already exists locally, the event fires synchronously; otherwise
                // it fires later from the worker thread. A null header throws here and is handled
                // by the outer catch without raising the event.
                if (!header.Exist)
                {
                    Task.Factory.StartNew(() =>
                                              {
                                                  try
                                                  {
                                                      var channel = PrinterProxy;
                                                      // If GetHeaderImage fails, the error reaches only
                                                      // ManageException, so OnGetHeaderFileCompleted is
                                                      // never raised.
                                                      OnGetHeaderFileStreamCompleted(channel.GetHeaderImage(header), header);
                                                  }
                                                  catch (Exception ex)
                                                  {
                                                      ManageException(ex);
                                                  }
                                              });
                }
                else
                {
                    if (OnGetHeaderFileCompleted != null)
                    {
                        OnGetHeaderFileCompleted(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnGetHeaderFileStreamCompleted(Stream s, HeaderImage header)
        {
            try
            {
                // The stream is written only while a handler is attached; with no subscriber, the
                // downloaded data is not saved.
                if (OnGetHeaderFileCompleted != null)
                {
                    Util.SaveFile(s, header.FullFileName);
                    OnGetHeaderFileCompleted(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // The event is raised before the error is handled, so subscribers are released
                // even when writing the file fails.
                if (OnGetHeaderFileCompleted != null)
                {
                    OnGetHeaderFileCompleted(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }

        public void SaveHeaderFileAsync(HeaderImage header)
        {
            try
            {
                Task.Factory.StartNew(() =>
                                          {
                                              try
                                              {
                                                  var channel = PrinterProxy;
                                                  // Common.GetHeaderStreamFile builds the uploaded
                                                  // stream from the header; callers get no completion
                                                  // notice.
                                                  channel.SaveHeaderImage(Common.GetHeaderStreamFile(header));
                                              }
                                              catch (Exception ex)
                                              {
                                                  ManageException(ex);
                                              }
                                          });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }


        public void RemoveHeaderFileAsync()
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var channel = PrinterProxy;
                        // The service removal runs first; if it throws, the local folder is left
                        // untouched.
                        channel.RemoveAllHeaderImage();
                        // Directory.GetFiles lists only the top level of the folder; a missing
                        // folder throws and ends in ManageException.
                        var filesToDelete = Directory.GetFiles(HeaderImage.FolderHeader);
                        Array.ForEach(filesToDelete, path =>
                        {
                            try
                            {
                                File.Delete(path);
                            }
                            catch (Exception ex)
                            {
                                // Each failed deletion is only traced, so one locked file does not
                                // stop the remaining deletions.
                                Session.Instance.GoLog.Trace(this, ex);
                            }
                        }
                            );
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

    }
}
