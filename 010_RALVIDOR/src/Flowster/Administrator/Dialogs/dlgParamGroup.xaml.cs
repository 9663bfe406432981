/*
 * A WPF dialog that creates or edits a workflow parameter group (name, description and icon) under
 * a given timestamp id. The constructor picks the mode: without a group it starts new and shows a
 * built-in default icon on load; with a group it fills the fields and decodes the stored icon
 * bytes. The Save command is enabled only while the name and description meet basic rules. On
 * save, the inputs are checked again, the shown icon is encoded as PNG, and the group is added or
 * updated through ServiceInterface, whose result becomes DialogResult.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgParamGroup : MetroWindow
    {
        /// <summary>
        /// True unless the editing constructor ran; it chooses the default icon on load and add
        /// rather than update on save.
        /// </summary>
        private bool NewParameter = true;
        internal int timestampId;
        /// <summary>
        /// Read by the caller after the dialog closes; save writes the name, description, timestamp
        /// id, icon and, for new groups, the ID into it.
        /// </summary>
        public WorkflowParameterGroup paramGroupResult = new WorkflowParameterGroup();
        public dlgParamGroup(int timestampId)
        {
            this.timestampId = timestampId;
            InitializeComponent();
            txtName.Focus();
            Translate();
        }
        /// <summary>
        /// Editing mode: the given group supplies the initial field values and is the object that
        /// gets updated on save.
        /// </summary>
        public dlgParamGroup(int timestampId, WorkflowParameterGroup paramGrp)
        {
            InitializeComponent();
            this.timestampId = timestampId;
            NewParameter = false;
            this.paramGroupResult = paramGrp;
            txtName.Focus();
            Translate();
        }
        private void Translate()
        {
            Title = LMC.Word["parameter_group", LMC.TranslateTypes.UpperFirstLetters];
            label1.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label2.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            btnBrowseIconTXT.Text = LMC.Word["browse_icon", LMC.TranslateTypes.UpperFirstLetters];
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            if (NewParameter) LoadDefaultIcon();
            else
            {
                txtName.Text = paramGroupResult.Name;
                txtDesc.Text = paramGroupResult.Description;
                // If the stored icon is null, the MemoryStream constructor throws; the catch logs
                // it and the image stays empty.
                byte[] buffer = paramGroupResult.Icon;
                try
                {
                    MemoryStream ms = new MemoryStream(buffer);
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.StreamSource = ms;
                    img.EndInit();
                    imgIcon.Source = img;
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "dlgParamGroup.Window_Loaded"+ NewParameter.ToString());
                }
            }
            txtName.Focus();
        }
        private void LoadDefaultIcon()
        {
            // Pack URI to an icon embedded in the Administrator assembly, used for new groups and
            // whenever a chosen file is rejected.
            Uri imgIconUri = new Uri("/Administrator;component/Images/ActiveDirectory/Icon_311.ico", UriKind.RelativeOrAbsolute);
            try
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = imgIconUri;
                bitmap.EndInit();
                imgIcon.Source = bitmap;
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "dlgParamGroup.Window_Loaded" + NewParameter.ToString());
            }
        }
        private void SaveWFParamGroup()
        {
            // An empty name or any underscore in it is rejected before anything else is checked or
            // changed.
            if (string.IsNullOrEmpty(this.txtName.Text) || this.txtName.Text.Contains("_"))
            {
                System.Windows.MessageBox.Show(LMC.Word["MG33", LMC.TranslateTypes.UpperFirstLetters],
                    LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // A description needs at least 5 characters, so "abcd" fails and "abcde" passes.
            if (string.IsNullOrEmpty(this.txtDesc.Text) || this.txtDesc.Text.Length < 5)
            {
                System.Windows.MessageBox.Show(LMC.Word["MG34", LMC.TranslateTypes.UpperFirstLetters],
                    LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            //control if group name already exists
            if (this.paramGroupResult.Name != this.txtName.Text)
            {
                if(ServiceInterface.GetParameterGroups(timestampId).Any(x => x.Name == this.txtName.Text))
                {
                    System.Windows.MessageBox.Show(LMC.Phrase["Parameter Group already exists"],
                    LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // The group fields are changed only after every check has passed.
            this.paramGroupResult.Name = this.txtName.Text;
            this.paramGroupResult.Description = this.txtDesc.Text;
            this.paramGroupResult.ID_WF_Timestamp = this.timestampId;

            // The displayed image is re-encoded as PNG whatever its source format, so Icon always
            // holds PNG data, whether it came from a file or the default resource.
            BitmapImage tempBitmap = this.imgIcon.Source as BitmapImage;
            MemoryStream MS = new MemoryStream();
            PngBitmapEncoder enc = new PngBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(tempBitmap));
            enc.Save(MS);
            this.paramGroupResult.Icon = MS.GetBuffer();

            if (NewParameter)
            {
                // The add call's result goes straight into DialogResult, so the new ID is found
                // afterwards by matching the name, which the duplicate check above keeps unique.
                // If no match is found, ID keeps its prior value.
                this.DialogResult = ServiceInterface.AddParameterGroup(this.paramGroupResult);
                WorkflowParameterGroup resultWorkGroup = (ServiceInterface
                    .GetParameterGroups(timestampId).FirstOrDefault(x => x.Name == this.paramGroupResult.Name));

                if (resultWorkGroup != null)
                {
                    this.paramGroupResult.ID = resultWorkGroup.ID;
                }
                this.Close();
            }
            else
            {
                this.DialogResult = ServiceInterface.UpdateParameterGroup(this.paramGroupResult);
                this.Close();
            }
        }
        #region Events
        /// <summary>
        /// Setting DialogResult to false tells the caller that nothing was saved.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        private void btnSetIcon_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*";
            ofd.Multiselect = false;
            ofd.Title = "Select Icon File";
            ofd.CheckPathExists = true;
            // ShowDialog returns a nullable bool; only an explicit true means a file was chosen.
            bool? resultDialog = ofd.ShowDialog();
            if (resultDialog == true)
            {
                string sFile = ofd.FileName;
                FileInfo fi = new FileInfo(sFile);
                // The limit is 200 * 1024 = 204800 bytes; a larger file puts back the default icon
                // before the message is shown.
                if(fi.Length > 200 * 1024)
                {
                    LoadDefaultIcon();
                    System.Windows.MessageBox.Show(LMC.Word["MG37", LMC.TranslateTypes.UpperFirstLetters],
                        LMC.Word["image_too_large", LMC.TranslateTypes.OnlyFirst], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                BitmapImage bitmap = new BitmapImage();
                try
                {
                    bitmap.BeginInit();
                    // A file that WPF cannot decode throws here, which shows the error and
                    // restores the default icon.
                    bitmap.UriSource = new Uri(sFile, UriKind.RelativeOrAbsolute);
                    bitmap.EndInit();
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG38", LMC.TranslateTypes.UpperFirstLetters],
                        LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
                // The image is shown first and then checked; anything over 256 pixels in width or
                // height, such as 300x200, is replaced by the default icon.
                imgIcon.Source = bitmap;
                if (bitmap.PixelWidth > 256 || bitmap.PixelHeight > 256)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG39", LMC.TranslateTypes.UpperFirstLetters],
                        LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
            }
        }
        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushes each keystroke to the binding source at once, not only when focus leaves the
            // box.
            txtName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
        private void txtDesc_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtDesc.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SaveWFParamGroup();
        }
        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Mirrors only the empty and length checks from the save method; the underscore and
            // duplicate-name rules are enforced when the command runs.
            e.CanExecute = false;
            if (string.IsNullOrEmpty(txtName.Text)) return;
            if (string.IsNullOrEmpty(txtDesc.Text) || txtDesc.Text.Length < 5) return;
            e.CanExecute = true;
        }
        #endregion
    }
}
