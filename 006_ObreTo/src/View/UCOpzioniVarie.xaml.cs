using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
  /// <summary>
  /// Interaction logic for UCOpzioniVarie.xaml
  /// </summary>
  public partial class UCOpzioniVarie : UCBase
  {
    private UCOpzioniViewModel ucboViewModel;

    #region Costruttori

    /// <summary>
    /// Costruttore di classe
    /// </summary>
    public UCOpzioniVarie()
    {
      InitializeComponent();

      Init();
    }

    #endregion

    #region Overide dei metodi di UCBase

    #region SetInArguments

    /// <summary>
    /// Metodo per ricevere gli argomenti dall'esterno
    /// </summary>
    public override void SetInArguments(Dictionary<String, Object> input)
    {
      // If the key is absent, the DataContext stays unchanged and ucboViewModel stays null. A
      // value of another type makes the cast throw InvalidCastException.
      if (input.ContainsKey("UCOpzioniViewModel"))
      {
        ucboViewModel = (UCOpzioniViewModel)input["UCOpzioniViewModel"];
        DataContext = ucboViewModel;
      }
    }
    #endregion

    #region Close

    /// <summary>
    /// Motodo per chiudere la UC
    /// </summary>
    public override void Close()
    {

    }

    #endregion

    #endregion

  }
}
