using System;
using System.Collections.Generic;
using System.Windows;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCOpzioniAruba.xaml: credenziali del portale SMS Aruba e testi degli SMS
    /// </summary>
    public partial class UCOpzioniAruba : UCBase
    {
        private UCOpzioniViewModel ucboViewModel;

        public UCOpzioniAruba()
        {
            InitializeComponent();

            Init();
        }

        public override void SetInArguments(Dictionary<String, Object> input)
        {
            if (input.ContainsKey("UCOpzioniViewModel"))
            {
                ucboViewModel = (UCOpzioniViewModel)input["UCOpzioniViewModel"];
                DataContext = ucboViewModel;
                // la password non si lega: la casella la passa al ViewModel a ogni modifica
                pwdAruba.Password = ucboViewModel.bdArubaPassword;
                pwdAruba.PasswordChanged += pwdAruba_PasswordChanged;
            }
        }

        private void pwdAruba_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ucboViewModel.bdArubaPassword = pwdAruba.Password;
        }

        public override void Close()
        {
            pwdAruba.PasswordChanged -= pwdAruba_PasswordChanged;
        }
    }
}
