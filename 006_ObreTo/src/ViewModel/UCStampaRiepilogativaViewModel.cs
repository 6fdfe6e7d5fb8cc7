using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel della stampa riepilogativa (View UCStampaRiepilogativa)
    /// </summary>
    public class UCStampaRiepilogativaViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "";

        #region Overrides of UserControlAbstractViewModel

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

        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        #endregion
    }
}
