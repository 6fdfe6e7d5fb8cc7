// Stand-in for the outside library TransactionFileManager: file operations enlisted in the ambient
// TransactionScope, undone when the scope is not completed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Transactions;

namespace TransactionFileManager
{
    /// <summary>
    /// Only existence checks, deletes and moves are offered. The real manager also handles copies,
    /// writes and directories.
    /// </summary>
    public class TxFileManager : IFileManager, IEnlistmentNotification
    {
        private readonly List<Action> undo = new List<Action>();
        private readonly List<string> backups = new List<string>();
        private Transaction enlisted;

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public void Delete(string path)
        {
            Enlist();
            string backup = Path.GetTempFileName();
            File.Copy(path, backup, true);
            File.Delete(path);
            backups.Add(backup);
            undo.Add(() => File.Copy(backup, path, true));
        }

        public void Move(string sourceFileName, string destFileName)
        {
            Enlist();
            File.Move(sourceFileName, destFileName);
            undo.Add(() => File.Move(destFileName, sourceFileName));
        }

        private void Enlist()
        {
            Transaction current = Transaction.Current;
            if (current == null || current == enlisted) return;
            enlisted = current;
            current.EnlistVolatile(this, EnlistmentOptions.None);
        }

        private void End(bool rollback)
        {
            if (rollback)
                for (int i = undo.Count - 1; i >= 0; i--) undo[i]();
            backups.ForEach(File.Delete);
            undo.Clear();
            backups.Clear();
            enlisted = null;
        }

        public void Prepare(PreparingEnlistment preparingEnlistment) { preparingEnlistment.Prepared(); }
        public void Commit(Enlistment enlistment) { End(false); enlistment.Done(); }
        public void Rollback(Enlistment enlistment) { End(true); enlistment.Done(); }
        public void InDoubt(Enlistment enlistment) { End(true); enlistment.Done(); }
    }
}
