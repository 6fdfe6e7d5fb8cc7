using System.Windows;
using System.Windows.Controls;
using ObreTo.Service;
using ObreTo.ViewModel;

namespace ObreTo.View
{
  /// <summary>
  /// Interaction logic for UCTabRisorse.xaml
  /// </summary>
  public partial class UCTabRisorse : UCBase
  {
    private readonly UCTabRisorseViewModel ucbViewModel;

    /// <summary>
    /// Costruttore di classe
    /// </summary>
    public UCTabRisorse()
    {
      InitializeComponent();

      // One view model per control, fixed for its lifetime, bound after the XAML is loaded.
      ucbViewModel = new UCTabRisorseViewModel();
      DataContext = ucbViewModel;
    }
  }
}
