/*
 * Supplies the options menu as a fixed list of entries, each pairing an icon path, a localized
 * label and the name of the user control to show.
 */
using System.Collections.Generic;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    public class OpzioniMenuModel
    {
        /// <summary>
        /// Builds a new list of ten entries on every call, in display order, and looks the labels
        /// up through LocRM resource keys each time the list is built.
        /// </summary>
        public List<OptionItem> GetListOpzioni()
        {
            List<OptionItem> items = new List<OptionItem>()
            {
                new OptionItem("/Icons/IcoOption1.ico", LocRM.GetString("opt_s_User") ,"UCOpzioniDatiUtente"),
                new OptionItem("/Icons/IcoOption3.ico", LocRM.GetString("opt_s_Param"),"UCOpzioniParametriGestione"),
                new OptionItem("/Icons/IcoOption1.ico", LocRM.GetString("opt_s_Print"),"UCOpzioniOpzioniStampa"),
                new OptionItem("/Icons/IcoOption1.ico", LocRM.GetString("opt_s_Aruba"),"UCOpzioniAruba"),
				new OptionItem("/Icons/IcoOption1.ico", LocRM.GetString("opt_s_FElettronica"),"UCOpzioniFElettronica"),
				new OptionItem("/Icons/IcoOption1.ico", LocRM.GetString("opt_s_CElettronici"),"UCOpzioniCElettronici"),
                new OptionItem("/Icons/GO.ico", LocRM.GetString("opt_s_Varie"),"UCOpzioniVarie"),
                new OptionItem("/Icons/IcoOption3.ico", LocRM.GetString("opt_s_System"),"UCOpzioniOpzioniSistema"),
                new OptionItem("/Icons/IcoOption3.ico", LocRM.GetString("opt_s_CU"),"UCOpzioniAggiornamentoEurocat"),
                new OptionItem("/Icons/IcoOption3.ico", LocRM.GetString("opt_s_ExtTools"),"UCOpzioniToolsEsterni")
            };
            return items;
        }
    }

    /// <summary>
    /// One menu entry; the image and label are fixed at construction, while UserControlName can
    /// still be reassigned afterwards.
    /// </summary>
    public class OptionItem
    {
        public string ImgName { get; private set; }
        public string OptionLabelName { get; private set; }
        public string UserControlName { get; set; }

        /// <summary>
        /// Stores the arguments as given, without any checks, so a null name or label passes
        /// straight through.
        /// </summary>
        public OptionItem(string pImgName, string pOptionLabel, string pserControlName )
        {
            ImgName = pImgName;
            OptionLabelName = pOptionLabel;
            UserControlName = pserControlName;
        }
    }
}
