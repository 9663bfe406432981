/*
 * Sets the documentation dialog's localized text and points its PDF hyperlinks at files in a
 * Documentation folder one level above App.InstallPath. When App.IsDesignerBasic is true, two
 * links are set and the third link's text is collapsed. Otherwise three links are set and shown.
 * If any expected file is absent, a warning is shown, but the dialog stays open. Clicking a link
 * passes its URI to Process.Start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Navigation;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// Interaction logic for dlgDocumentation.xaml
    /// </summary>
    public partial class dlgDocumentation : MetroWindow
    {
        #region Constructor

        public dlgDocumentation()
        {
            InitializeComponent();
        }

        #endregion Constructor

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);

            txtMessageDoc.Text = LMC.Word["txtMessageDoc", LMC.TranslateTypes.UpperFirstLetters];
            hyperlinkText.Text = LMC.Word["linkMessageDoc", LMC.TranslateTypes.UpperFirstLetters];

            // Takes the parent of the install directory, so an install path of
            // C:\Apps\Designer\bin resolves to C:\Apps\Designer.
            string desingerPath = (new DirectoryInfo(App.InstallPath).Parent).FullName;

            bool pdfFound = false;
            if (App.IsDesignerBasic)
            {
                string activityLibraryFile = Path.Combine(desingerPath, "Documentation", "Flowster Studio - Activity Library.pdf");
                string systemActivityLibraryFile = Path.Combine(desingerPath, "Documentation", "Flowster Studio - System Activity Library.pdf");
                // Both files must exist for pdfFound to be true. One missing file is enough to
                // trigger the warning below.
                pdfFound = File.Exists(activityLibraryFile) && File.Exists(systemActivityLibraryFile);

                // The link URIs are set whether or not the files exist, so a missing file only
                // surfaces when the link is clicked.
                pdf1.NavigateUri = new Uri("file:///" + activityLibraryFile);
                pdf2.NavigateUri = new Uri("file:///" + systemActivityLibraryFile);
                txt_pdf3.Visibility = Visibility.Collapsed;
            }
            else
            {
                txt_pdf3.Visibility = Visibility.Visible;
                string activityLibraryFile = Path.Combine(desingerPath, "Documentation", "Flowster Studio - Activity Library.pdf");
                string systemActivityLibraryFile = Path.Combine(desingerPath, "Documentation", "Flowster Studio - System Activity Library.pdf");
                string designerFile = Path.Combine(desingerPath, "Documentation", "Flowster Studio - Designer.pdf");
                pdfFound = File.Exists(activityLibraryFile) && File.Exists(systemActivityLibraryFile) && File.Exists(designerFile);

                pdf1.NavigateUri = new Uri("file:///" + activityLibraryFile);
                pdf2.NavigateUri = new Uri("file:///" + systemActivityLibraryFile);
                pdf3.NavigateUri = new Uri("file:///" + designerFile);
            }


            // Only a warning is shown here. The dialog stays open with its links in place.
            if(!pdfFound)
                MessageBox.Show("Cannot find all the PDF Documentation files. Please check the Documentation folder", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI is handed to Process.Start, which opens the file outside the
            // application.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops WPF from doing its own navigation for the same
            // click.
            e.Handled = true;
        }
    }
}
