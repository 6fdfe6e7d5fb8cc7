/*
 * Code-behind that takes its UCOpzioniViewModel from the input arguments and empties txtComuni
 * whenever that view model raises ResetComuneText.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCOpzioniDatiUtente.xaml
    /// </summary>
    public partial class UCOpzioniDatiUtente : UCBase
    {
        public UCOpzioniDatiUtente()
        {
            InitializeComponent();

            Init();
        }

        void ucbViewModel_ResetComuneText(object o)
        {
            txtComuni.Text = String.Empty;
        }

        public override void SetInArguments(Dictionary<String, Object> input)
        {
            // Without this key, neither the DataContext nor the handler is set.
            if (input.ContainsKey("UCOpzioniViewModel"))
            {
                this.DataContext = input["UCOpzioniViewModel"];
                ((UCOpzioniViewModel)this.DataContext).ResetComuneText += ucbViewModel_ResetComuneText;
            }
        }

        /// <summary>
        /// Removes the handler added in SetInArguments; while it stays attached, the view model
        /// holds a reference to this control.
        /// </summary>
        public override void Close()
        {
            ((UCOpzioniViewModel)this.DataContext).ResetComuneText -= ucbViewModel_ResetComuneText;
        }
    }
}
