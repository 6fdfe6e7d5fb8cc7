/*
 * Options sub-page that takes the shared options view model from its caller through
 * SetInArguments, under the key UCOpzioniViewModel, rather than creating one. Its DataContext
 * stays unset until that call.
 */
using System.Collections.Generic;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCOpzioniToolsEsterni.xaml
    /// </summary>
    public partial class UCOpzioniToolsEsterni : UCBase
    {
        ViewModel.UCOpzioniViewModel ucboViewModel;

        public UCOpzioniToolsEsterni()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// passaggio del viewmodel principale
        /// </summary>
        /// <param name="input"></param>
        public override void SetInArguments(Dictionary<string, object> input)
        {
            // A missing key leaves the current DataContext unchanged; a value of another type
            // throws an InvalidCastException at the cast.
            if (input.ContainsKey("UCOpzioniViewModel"))
            {
                ucboViewModel = (ViewModel.UCOpzioniViewModel)input["UCOpzioniViewModel"];
                this.DataContext = ucboViewModel;
            }
        }

        /// <summary>
        /// Close is empty, so the shared view model is not closed here.
        /// </summary>
        public override void Close()
        {
          
        }
    }
}
