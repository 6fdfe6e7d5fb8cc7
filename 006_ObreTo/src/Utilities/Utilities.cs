using System.ServiceModel;
using Mivora.Common.CommonObject;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Windows.Controls;
using System.Windows;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using ObreTo.Command;
using ObreTo.View;
using ObreTo.ViewModel;
using LicenceBL;
using System.Windows.Threading;

namespace ObreTo.Utilities
{
    #region Open Dialog type

    /// <summary>
    /// Zero is Zip, so an unset OpenDialogType means Zip.
    /// </summary>
    public enum OpenDialogType
    {
        Zip,
        SourceFolder,
        DestinationFolder,
        AutomaticDestinationFolder
    } ;

    #endregion Open Dialog type

    /// <summary>
    /// BottomButtonKey: le costanti corrispondono al tag del bottone
    /// </summary>
    public enum BottomButtonKey { tbOK, tbNew, tbEdit, tbDelete, tbSearch, tbPrint, tbSel, tbClearSearch, tbReloadCommand }

    /// <summary>
    /// ND is zero, so an unset AccountProfile is ND.
    /// </summary>
    public enum AccountProfile { ND, RH, BE, TR, CA }

    /// <summary>
    /// None is zero, so an unset SessoEnum is None.
    /// </summary>
    public enum SessoEnum { None, M, F }

    /// <summary>
    /// Renaming a member breaks any code that matches its name as text.
    /// </summary>
    public enum UCAnagraficheModalitaExclusive { tabClienti, tabFornitori, tabAutoVeicoli }

    /// <summary>
    /// Esiti negativi delle operazioni sui dati (valori iniziali delle AddNew/Update/DeleteRecord dei Model)
    /// </summary>
    public enum ProxyErrorCode { ErrDeleteNoData = -2, ErrUpdateData = -3, ErrSistem = -97 }

}
