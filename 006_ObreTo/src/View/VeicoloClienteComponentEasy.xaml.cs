/*
 * Code-behind for a panel that creates its own view model and links it to the embedded
 * ModelloSearch control's view model. It then localizes the children of MainPanel and closes both
 * the control and the view model on Close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
  /// <summary>
  /// Interaction logic for VeicoloClienteComponentEasy.xaml
  /// </summary>
  public partial class VeicoloClienteComponentEasy
  {
    #region Public Properties

    /// <summary>
    /// Defaults to true when never set or bound.
    /// </summary>
    public static readonly DependencyProperty IsKmVisibleProperty =
      DependencyProperty.Register("IsKmVisible", typeof(bool), typeof(VeicoloClienteComponentEasy), new FrameworkPropertyMetadata(true));

    public bool IsKmVisible
    {
      get { return (bool)GetValue(IsKmVisibleProperty); }
      set { SetValue(IsKmVisibleProperty, value); }
    }

    public static readonly DependencyProperty IsModalitaPagamentoVisibleProperty =
      DependencyProperty.Register("IsModalitaPagamentoVisible", typeof(bool), typeof(VeicoloClienteComponentEasy), new FrameworkPropertyMetadata(true));

    public bool IsModalitaPagamentoVisible
    {
      get { return (bool)GetValue(IsModalitaPagamentoVisibleProperty); }
      set { SetValue(IsModalitaPagamentoVisibleProperty, value); }
    }

    #endregion

    #region Protected Properties

    /// <summary>
    /// Created before InitializeComponent so that Translate can log even when it is called during
    /// construction.
    /// </summary>
    protected GOLogger GOLog { get; set; }

    #endregion


    #region Private Fields

    private readonly VeicoloClienteComponentEasyViewModel veiCliComViewModel;

    #endregion

    #region Constructor

    public VeicoloClienteComponentEasy()
    {
      GOLog = new GOLogger();

      InitializeComponent();

      veiCliComViewModel = new VeicoloClienteComponentEasyViewModel();
      // The search control's view model is linked only when its DataContext is a
      // ModelloComponentViewModel. Otherwise ModelloViewModel keeps its initial value.
      if (ModelloSearch.DataContext is ModelloComponentViewModel)
      {
        veiCliComViewModel.ModelloViewModel = ModelloSearch.ModelloComponentVM;
      }
      DataContext = veiCliComViewModel;

      // Called after InitializeComponent because FindName finds named elements only once the XAML
      // has been loaded.
      Translate();
    }

    #endregion

    #region Public Method

    public void Translate()
    {
      try
      {
        var mainPanel = this.FindName("MainPanel");
        // Only the direct Children of MainPanel are passed. A missing or non-Panel MainPanel skips
        // translation without any log entry.
        if (mainPanel != null && mainPanel is Panel)
        {
          LocRM.Traslator((mainPanel as Panel).Children);
        }
      }
      catch (Exception ex)
      {
        GOLog.Trace(this, ex);
      }
    }

    public VeicoloClienteComponentEasyViewModel VeicoloClienteComponentVM
    {
      get { return veiCliComViewModel; }
    }

    /// <summary>
    /// The child control is closed first, then the view model, each only if it is not null.
    /// </summary>
    public void Close()
    {
      if (ModelloSearch != null) ModelloSearch.Close();
      if (veiCliComViewModel != null) veiCliComViewModel.Close();
    }

    #endregion
  }
}
