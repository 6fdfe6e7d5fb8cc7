using System.Windows;
using ProxyClient;
using System.IO.Packaging;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;

namespace ObreTo.ViewModel
{
    #region IUserControlTab

    /// <summary>
    /// IUserControlTab
    /// </summary>
    public interface IUserControlTab
    {
        // Ok posso editare il campo codice
        bool OkEditCodice { get; }

        /// <summary>
        /// No matching action method; unlike the Can flags, it gates field editing only.
        /// </summary>
        bool OkEditCampi { get; }

        // Posso cancellare
        bool CanDelete { get; }

        // Posso modificare
        bool CanModify { get; }

        // Posso stampare
        bool CanPrint { get; }

        // Posso aggiungere
        bool CanAddNew { get; }

        // Posso riportare la ricerca allo stato iniziale
        bool CanClearSearch { get; }

        // Posso salvare
        bool CanSave { get; }

        // Posso cercare
        bool CanSearch { get; }
        
        // Nuovo record
        void NewRecord();

        // Modifica record
        void EditRecord();

        // Salva record
        void SaveRecord();

        // Cancella record
        void DeleteRecord();

        // Filtro record
        void FiltraRecord();

        // Filtro clear
        void ClearFilter();

        // Stapa
        void PrintRecords();
    }

    #endregion
}
