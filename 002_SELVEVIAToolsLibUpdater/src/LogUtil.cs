/*
 * Appends timestamped text and exception reports to a log file under the common application data
 * folder, and rolls it into numbered backups once it would pass about one megabyte. Both Add
 * overloads build a line that starts with BaseMessage and hand it to AddInternal. AddInternal
 * first lets Backup rotate the file, then opens, appends and closes it on every call. AULogger
 * fixes the folder and file name for the updater.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace SELVEVIA.Tools.LibUpdater
{
    public class LogUtil
    {
        /// <summary>
        /// Compared against the file length in bytes plus the message's character count, so the
        /// limit is approximate.
        /// </summary>
        const long _maxLen = 1024 * 1024;
        /// <summary>
        /// Number of backup slots; with 2, backups alternate between name_1 and name_2.
        /// </summary>
        const int _maxRolling = 2;

        string _logPath = null;
        FileInfo _file = null;
        /// <summary>
        /// Next backup slot, starting at 1 for each instance and wrapping back after _maxRolling.
        /// </summary>
        int _rolling = 1;

        public LogUtil(string folder, string name)
        {
            string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Mivora", folder);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            _logPath = Path.Combine(folderPath, name);
            // _file is kept so Backup can read the current length, and it is replaced after each
            // rotation.
            _file = new FileInfo(_logPath);
        }

        /// <summary>
        /// Unlike the exception overload, this does not catch errors thrown by Backup or non-IO
        /// errors from AddInternal.
        /// </summary>
        public void Add(object sender, string message)
        {
            AddInternal(string.Format("{0} - {1}", BaseMessage(sender), message));
        }

        public void Add(object sender, Exception ex)
        {
            // A null exception is ignored; any failure while formatting or writing is printed to
            // the console rather than thrown.
            if (ex == null) return;

            try
            {
                string msg = string.Format("{0} - {1} : {2}{3}",
                    BaseMessage(sender),
                    InfoException(ex),
                    ex.Message,
                    InnerException(ex.InnerException)
                );

                if (Debugger.IsAttached)
                {
                    Console.WriteLine(msg);
                }

                AddInternal(msg);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public void Trace(object sender, Exception ex)
        {
            this.Add(sender, ex);
        }

        public void Debug(object sender, string message)
        {
            this.Add(sender, message);
        }

        private void AddInternal(string message)
        {
            // Rotation runs before the writer opens so the new line lands in the fresh file; it
            // sits outside the try, so its errors reach the caller.
            Backup(message);

            TextWriter tw = null;
            try
            {
                // The file is opened in append mode for each message and closed in finally, so no
                // handle is held between calls.
                tw = TextWriter.Synchronized(File.AppendText(_logPath));
                tw.WriteLine(message);
                tw.Flush();
            }
            catch (IOException e)
            {
                if (Debugger.IsAttached)
                {
                    Console.WriteLine(e.Message);
                }
            }
            finally
            {
                if (tw != null) tw.Close();
            }

            if (Debugger.IsAttached)
            {
                Console.WriteLine(message);
            }
        }

        private void Backup(string message)
        {
            _file.Refresh();
            // A missing file counts as -1. Example: a 1,048,500-byte log and a 100-character
            // message give 1,048,600, which is over 1,048,576, so the file is moved.
            long curLen = _file.Exists ? _file.Length : -1;
            if (curLen + message.Length > _maxLen)
            {
                // For AutoUpdater.log with _rolling 1 this gives AutoUpdater_1.log.
                string fileName = string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(_logPath), _rolling, Path.GetExtension(_logPath));

                string backupLog = Path.Combine(_file.DirectoryName, fileName);
                if (File.Exists(backupLog))
                {
                    // The old backup in this slot is deleted because MoveTo fails when the target
                    // exists.
                    File.Delete(backupLog);
                }
                _file.MoveTo(backupLog);
                // After MoveTo, _file points at the backup, so a new FileInfo is made for the
                // original path.
                _file = new FileInfo(_logPath);
                _rolling++;
                if (_rolling > _maxRolling)
                {
                    _rolling = 1;
                }
            }
        }

        private string InnerException(Exception inner)
        {
            if (inner == null) return string.Empty;

            // Recurses down the chain, adding a separator and the message for each inner exception
            // in order.
            return "\n---------- INNER EXCEPTION ----------\n" + inner.Message + InnerException(inner.InnerException);
        }

        private string BaseMessage(object sender)
        {
            // Local time, day first.
            string msg = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            if (sender != null)
            {
                // A string sender is used as the tag itself; any other object gives its type's
                // full name.
                string senderName = sender is string ? sender as string : sender.GetType().FullName;
                if (!string.IsNullOrWhiteSpace(senderName))
                {
                    msg += string.Format(" [{0}]", senderName);
                }
            }

            return msg;
        }

        private string InfoException(Exception ex)
        {
            try
            {
                StackTrace st = new StackTrace(ex, true);
                // Uses the outermost frame recorded in the exception's trace; the line is 0 when
                // no line information is available.
                int line = st.GetFrame(st.FrameCount - 1).GetFileLineNumber();
                MethodBase mb = st.GetFrame(st.FrameCount - 1).GetMethod();

                string method = mb.Name;
                string exType = ex.GetType().Name;

                return string.Format("{0} (line {1}) [{2}]", method, line, exType);
            }
            catch (Exception)
            {
                // An empty trace makes GetFrame return null and the next call throw, so that case
                // also ends here with an empty string.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Logger that writes AutoUpdater.log in the Updater subfolder.
    /// </summary>
    public class AULogger : LogUtil
    {
        public AULogger()
            : base("Updater", "AutoUpdater.log") { }
    }
}
