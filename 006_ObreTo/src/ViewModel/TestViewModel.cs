/*
 * Minimal view model that fills in the abstract members with no-ops and returns "test" as both its
 * label and its module code, so it can be created with no models, commands or navigation label.
 */
using ObreTo.Service;

namespace ObreTo.ViewModel
{
    public class TestViewModel : UserControlAbstractViewModel
    {

        public TestViewModel()
        {
           
        }

        public override void InitModels()
        {
           
        }

        public override void Close()
        {
            
        }

        public override void DestroyModels()
        {
          
        }

        public override string GetLabel()
        {
            return "test";
        }

        public override void SetLabelNavBar()
        {
          
        }

        public override string GetModuleCode()
        {
            return "test";
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }


    }
}
