/*
 * Control that owns its view model and clears the txtTarga box whenever the view model raises
 * ResetViewEvent.
 */
using System;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCStatisticheVeicoli.xaml
    /// </summary>
    public partial class UCStatisticheVeicoli : UCBase
    {
        private readonly UCStatisticheVeicoliViewModel ucbViewModel;

        public UCStatisticheVeicoli()
        {
            InitializeComponent();

            ucbViewModel = new UCStatisticheVeicoliViewModel();
            ucbViewModel.ResetViewEvent += ucbViewModel_ResetViewEvent;
            DataContext = ucbViewModel;
        }

        private void ucbViewModel_ResetViewEvent(object sender, EventArgs e)
        {
            txtTarga.Text = string.Empty;
        }

        /// <summary>
        /// Detaches the reset handler before the base cleanup, so the view model no longer calls
        /// back into this control.
        /// </summary>
        public override void Close()
        {
            ucbViewModel.ResetViewEvent -= ucbViewModel_ResetViewEvent;
            base.Close();
        }
    }
}
