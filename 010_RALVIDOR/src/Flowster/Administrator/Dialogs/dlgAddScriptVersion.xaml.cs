/*
 * Collects a name and description for a new script version in the folder given to the constructor.
 * The service checks that the name is free, then adds the version to that folder. Labels are
 * translated and the theme applied when the window loads.
 */
using System.Windows;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
  /// <summary>
  /// Interaction logic for dlgAddScriptVersion.xaml
  /// </summary>
  public partial class dlgAddScriptVersion : MahApps.Metro.Controls.MetroWindow
  {

    CScriptFolder fld = new CScriptFolder();
    CScriptVersion vers = new CScriptVersion();

    public dlgAddScriptVersion(CScriptFolder folder)
    {
      this.fld = folder;
      InitializeComponent();
      txtSettingName.Focus();
    }

    public void Translate()
    {
      btnCancelTXT.Text = LMC.Phrase["Cancel"];
      btnOkTxt.Text = LMC.Phrase["OK"];
      lblFolderName.Content = LMC.Phrase["Script name"] + ":";
      lblFolderDescription.Content = LMC.Phrase["Script description"] + ":";
      this.Title = LMC.Phrase["Add script"];
    }

    private void btnClntOK_Click(object sender, RoutedEventArgs e)
    {
      // The fields are filled before the check because VersionExists receives the whole version
      // object, including its FolderID.
      vers.Description = this.txtSettingDescription.Text;
      vers.Name = this.txtSettingName.Text;
      vers.FolderID = fld.ID;
      // Only an exactly empty name is rejected locally, so a name of spaces passes on to the
      // service check. Either failure keeps the dialog open.
      if (this.txtSettingName.Text == "" || ServiceInterface.VersionExists(vers))
      {
        MessageBox.Show(LMC.Phrase["Script name is empty or already exists!"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
        return;
      }
      ServiceInterface.AddVersion(vers);
      // A true result tells the caller that the version has already been added through the
      // service.
      DialogResult = true;
      Close();
    }

    private void btnClntCancel_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
      Close();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      RALVIDOR.Flowster.Administrator.Classes.AdministratorThemeManager.ApplyTheme(this);
      Translate();
    }
  }
}
