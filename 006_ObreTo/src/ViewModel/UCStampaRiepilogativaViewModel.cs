using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel della stampa riepilogativa (View UCStampaRiepilogativa): le fatture del periodo della numerazione scelta
    /// in UCRicercaDocEmessi, stampate dalla stampa corrispondente di UCFatturatoRiep
    /// </summary>
    public class UCStampaRiepilogativaViewModel : UCFatturatoRiepViewModel
    {
        public new const string MODULE_CODE = "";

        /// <summary>
        /// Stampa delle fatture della numerazione scelta
        /// </summary>
        public DelegateCommand StampaCommand { get; private set; }

        #region Overrides of UserControlAbstractViewModel

        /// <summary>
        /// Numerazione scelta da UCRicercaDocEmessi: cartacea (riepSimple), di vendita (riepVENDITA) o elettronica del tipo
        /// indicato (al ritorno dall'anteprima di stampa resta quella)
        /// </summary>
        protected override void LoadDataFromInput()
        {
            if (!InputArguments.ContainsKey("riepVENDITA")) return;
            bool elettronica = InputArguments.ContainsKey(UCStampaViewModel.REF_IS_DOCUMENTO_ELETTRONICO) && (bool)InputArguments[UCStampaViewModel.REF_IS_DOCUMENTO_ELETTRONICO];
            bool vendita = InputArguments.ContainsKey("riepVENDITA") && (bool)InputArguments["riepVENDITA"];
            byte tipo = elettronica ? (byte)InputArguments[UCStampaViewModel.REF_TIPO_DOCUMENTO_ELETTRONICO] : (byte)0;
            if (!elettronica)
                StampaCommand = vendita ? PrintFattVenditaCommand : PrintFattCommand;
            else if (tipo == (byte)TipoNumFattura.TP_PA)
                StampaCommand = PrintFattPACommand;
            else
                StampaCommand = tipo == (byte)TipoNumFattura.TP_PRIVATI ? PrintFattPrivatiCommand : PrintFattPrivatiVenditaCommand;
            OnPropertyChanged("StampaCommand");
        }

        public override string GetLabel()
        {
            return LocRM.GetString("StampaRiepilogativa");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("StampaRiepilogativa");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion
    }
}
