/*
 * Fills the conformity-certificate report once the base printer model has delivered the report
 * stream. The definition is loaded, then the first source item is bound as a one-row Certificato
 * data source. The header text and header image path are set next, both chosen by the current
 * user's header-print flag, and the base handler then completes the load.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportCertifConformitaViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportCertifConformitaViewModel(ReportEnum r)
            : base(r)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("CertificatoConformit");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("CertificatoConformit");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            bool showHeaderGarage = Session.Instance.CurrentUser.CanPrintIntestazioneOfficina;
            // External images are enabled so the report can load the header image from the path
            // passed as PathHeader.
            _rv.LocalReport.EnableExternalImages = true;
            // Only SorgenteDati[0] is used, wrapped in a one-element list because a data source
            // takes a collection; if that item is not a Certificato, the list holds a single null.
            _rv.LocalReport.DataSources.Add(new ReportDataSource("Certificato", new List<Certificato>() { SorgenteDati[0] as Certificato }));
            _rv.LocalReport.SetParameters(new ReportParameter("Intestazione", ivaUtils.GetIntestazioneCertificatoConformita(showHeaderGarage)));
            _rv.LocalReport.SetParameters(new ReportParameter("PathHeader", ivaUtils.GetPathImageIntestazioneOfficina(showHeaderGarage)));
            base._printerModel_OnGetReportCompleted(sender, s);
        }
    }
}
