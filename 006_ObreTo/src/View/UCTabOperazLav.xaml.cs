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

    public override void SetInArguments(System.Collections.Generic.Dictionary<string, object> input)
    {
      // ShowSelectionColumn is read after the base call. The column is only ever made visible here
      // and is never hidden again.
      base.SetInArguments(input);
      // in selezione (chiamata in attesa) la colonna delle operazioni scelte col doppio clic
      if (ucbViewModel.ShowSelectionColumn)
        colSelect.Visibility = Visibility.Visible;
    }
  }
}
