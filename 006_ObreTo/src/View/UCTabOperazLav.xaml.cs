using System.Windows;
using System.Windows.Controls;
using ObreTo.Service;
using ObreTo.ViewModel;

namespace ObreTo.View
{
  /// <summary>
  /// Interaction logic for UCTabOperazLav.xaml
  /// </summary>
  public partial class UCTabOperazLav : UCBase
  {
    private readonly UCTabOperazLavViewModel ucbViewModel;

    public UCTabOperazLav()
    {
      InitializeComponent();

      ucbViewModel = new UCTabOperazLavViewModel();
      DataContext = ucbViewModel;
    }
  }
}
