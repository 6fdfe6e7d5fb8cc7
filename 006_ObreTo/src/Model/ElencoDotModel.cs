using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Mivora.Common.CommonObject;
using Mivora.Common.PrintService;

namespace ObreTo.Model
{
    /// <summary>
    /// Modelli di lettera (dot e docx) sul server e lettere generate dai modelli
    /// </summary>
    public class ElencoDotModel : BaseModel
    {
        public event ElencoDotEventHandler OnGetElencoDotCompleted;

        public delegate void ElencoDotEventHandler(object sender, Utilities.ElencoDotEventArgs ae);

        /// <summary>
        /// Il documento richiesto (null se non disponibile)
        /// </summary>
        public event StreamEventHandler OnGetStreamCompleted;

        public delegate void StreamEventHandler(Stream res);

        /// <summary>
        /// Elenco dei modelli docx: il sender è la List&lt;FileDocX&gt;
        /// </summary>
        public event EventHandler OnGetElencoDocXCompleted;

        #region Elenchi
        public void GetElencoDot()
        {
            StartAsync(() =>
            {
                FileDot[] elenco = PrinterProxy.GetDotElenco();
                if (OnGetElencoDotCompleted != null)
                    OnGetElencoDotCompleted(this, new Utilities.ElencoDotEventArgs(new ObservableCollection<FileDot>(elenco ?? new FileDot[0])));
            });
        }

        public void GetElencoDocX()
        {
            StartAsync(() =>
            {
                FileDocX[] elenco = PrinterProxy.GetDocXElenco();
                if (OnGetElencoDocXCompleted != null)
                    OnGetElencoDocXCompleted((elenco ?? new FileDocX[0]).ToList(), EventArgs.Empty);
            });
        }
        #endregion

        #region Documenti
        public void GetDotStream(string dotName)
        {
            RunStream(() =>
            {
                byte[] contenuto = PrinterProxy.GetDotStream(dotName);
                return contenuto != null ? new MemoryStream(contenuto) : null;
            });
        }

        /// <summary>
        /// Lettere di chiusura per le anagrafiche
        /// </summary>
        public void DotChiusureAsync(FileDot fileDot, List<Anagrafica> anagrafiche)
        {
            RunStream(() => PrinterProxy.DotChiusure(fileDot, anagrafiche != null ? anagrafiche.ToArray() : null));
        }

        /// <summary>
        /// Lettere per i veicoli dei clienti
        /// </summary>
        public void DotChiusureVeicoloClienteAsync(FileDot fileDot, List<VeicoloCliente> veicoliClienti)
        {
            RunStream(() => PrinterProxy.DotChiusureVeicoloCliente(fileDot, veicoliClienti != null ? veicoliClienti.ToArray() : null));
        }

        /// <summary>
        /// Toglie dal server il documento generato, una volta scaricato
        /// </summary>
        public void RemoveDocAsync(string name)
        {
            StartAsync(() => PrinterProxy.RemoveDoc(name));
        }
        #endregion

        #region Modelli
        public void SaveFileDot(string name, Stream contenuto)
        {
            if (IsDisposed) return;
            try
            {
                PrinterProxy.SetDotStream(new StreamFile(name, contenuto));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public void DeleteFileDot(string name)
        {
            if (IsDisposed) return;
            try
            {
                PrinterProxy.RemoveDot(name);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Esegue la richiesta di un documento e ne notifica lo stream (null se non riuscita)
        /// </summary>
        private void RunStream(Func<Stream> richiesta)
        {
            StartAsync(() =>
            {
                Stream s = null;
                try
                {
                    s = richiesta();
                }
                finally
                {
                    if (OnGetStreamCompleted != null)
                        OnGetStreamCompleted(s);
                }
            });
        }
    }
}
