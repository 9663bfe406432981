/*
 * Asks whether a script being saved should overwrite the current one or be stored as a new
 * version. On load, the texts are translated, the theme applied, and the first option selected,
 * which hides the name and description inputs. On OK, the choice is stored in overwrite. For a new
 * version, the script is cloned, given the entered name, description and current time, and added
 * through the service. The dialog then closes with a true result.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
  /// <summary>
  /// Interaction logic for dlgScriptKeepChangeVersion.xaml
  /// </summary>
  public partial class dlgScriptKeepChangeVersion : MahApps.Metro.Controls.MetroWindow
  {
    CScript script = new CScript();
    /// <summary>
    /// The caller reads this after a true DialogResult; false means a copy has already been added
    /// as a separate script.
    /// </summary>
    public bool overwrite = true;
    public string newVersionName = "";
    public int newVersionId = -1;

    public dlgScriptKeepChangeVersion(CScript selectedScript)
    {
      this.script = selectedScript;
      InitializeComponent();
    }

    public void TranslateDialog()
    {
      this.Title = LMC.Phrase["Choose Version"];
      this.lblOption.Content = LMC.Phrase["Select an option"] + ":";
      this.lblVersionName.Content = LMC.Phrase["New version name"] + ":";
      this.lblVersionDescription.Content = LMC.Phrase["New version description"] + ":";
      this.btnOKText.Text = LMC.Phrase["OK"];
      this.btnCancelTXT.Text = LMC.Phrase["Cancel"];
      this.cbi1.Content = LMC.Phrase["Overwrite"];
      this.cbi2.Content = LMC.Phrase["Save as new version"];
    }


    private void btnClntOK_Click(object sender, RoutedEventArgs e)
    {
      if (cmbOptions.SelectedIndex == 0)
      {
        overwrite = true;
      }
      else
      {
        overwrite = false;
        // The new name, description and timestamp are set on the returned clone, and it is the
        // clone that gets added.
        var newVersion = ObjectCopier.CloneObject(script);
        newVersion.Name = this.txtVersionName.Text;
        newVersion.Description = this.txtVersionDescription.Text;
        newVersion.Timestamp = DateTime.Now;
        ServiceInterface.AddScript(newVersion);
      }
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
      TranslateDialog();
      // Setting index 0 raises cmbOptions_SelectionChanged when the selection changes, so the
      // new-version inputs start collapsed.
      cmbOptions.SelectedIndex = 0;
    }

    /// <summary>
    /// Index 0 means overwrite; any other index shows the name and description inputs that the OK
    /// handler reads.
    /// </summary>
    private void cmbOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (cmbOptions.SelectedIndex == 0)
      {
        this.txtVersionDescription.Visibility = System.Windows.Visibility.Collapsed;
        this.txtVersionName.Visibility = System.Windows.Visibility.Collapsed;
        this.lblVersionDescription.Visibility = System.Windows.Visibility.Collapsed;
        this.lblVersionName.Visibility = System.Windows.Visibility.Collapsed;
      }
      else
      {
        this.txtVersionDescription.Visibility = System.Windows.Visibility.Visible;
        this.txtVersionName.Visibility = System.Windows.Visibility.Visible;
        this.lblVersionDescription.Visibility = System.Windows.Visibility.Visible;
        this.lblVersionName.Visibility = System.Windows.Visibility.Visible;
      }
    }
  }
}
