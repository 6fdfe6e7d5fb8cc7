/*
 * Declares six enumerations in the ObreTo.ViewModel namespace. None sets explicit values, so each
 * member's number is its position from zero; for example, FuelLevel.Level_1 is 4.
 */
using System.ServiceModel;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using ProxyClient;
using ObreTo.View;
using System.Windows;

namespace ObreTo.ViewModel
{
    public enum FrazioneAppuntamento { Frazione_15, Frazione_30, Frazione_60 }
    public enum ErrorLevel { None, ServerNotFound, DbConnection, DbUpdateDocumento }
    public enum FuelLevel { Level_0, Level_1_4, Level_1_2, Level_3_4, Level_1 }


    public enum TipoDettaglioCertificato { E, R, L}
    public enum TipoScarico { C, A }
    public enum ViewModelState { New, Wait, CloseOnCallback, Selected, Filtered, Reload, None, Saved }
}
