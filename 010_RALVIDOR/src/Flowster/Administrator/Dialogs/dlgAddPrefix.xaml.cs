/*
 * Modal prompt for a prefix. The window is themed on load and starts with a default prefix text.
 * It closes with a true result only when the text box is not blank, and callers read Prefix after
 * that.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
  /// <summary>
  /// Interaction logic for dlgAddPrefix.xaml
  /// </summary>
  public partial class dlgAddPrefix : MahApps.Metro.Controls.MetroWindow
  {
    public string Prefix
    {
      get { return txtName.Text; }
    }

    public dlgAddPrefix()
    {
      InitializeComponent();
      Title = LMC.Phrase["Add scripts prefix"];
      txtName.Text = "prefix_";
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      // A whitespace-only entry counts as blank. The dialog stays open and shows an error instead
      // of setting DialogResult.
      if (string.IsNullOrEmpty(txtName.Text) || string.IsNullOrWhiteSpace(txtName.Text))
      {
        MessageBox.Show(LMC.Phrase["In order to import scripts it is necessary to choose an unique prefix"], LMC.Word["error", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
      }
      else
      {
        DialogResult = true;
      }
    }

    private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
    {
      RALVIDOR.Flowster.Administrator.Classes.AdministratorThemeManager.ApplyTheme(this);
    }
  }
}
