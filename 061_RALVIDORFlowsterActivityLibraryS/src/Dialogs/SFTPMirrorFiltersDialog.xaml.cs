/*
 * A WPF dialog that edits an SFTPMirrorFilters object through checkboxes and text boxes. The
 * constructor keeps the caller's instance, or a new one, and copies its values into the controls.
 * OK writes every control back into that same object before closing, so the caller's object
 * changes only on OK. The preset buttons and Clear All change only the controls, which are saved
 * later.
 */
using System;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Dialogs
{
    public partial class SFTPMirrorFiltersDialog : Window
    {
        /// <summary>
        /// This is the caller's own object when one was passed, so after OK the caller sees the
        /// changes without copying.
        /// </summary>
        public SFTPMirrorFilters Filters { get; private set; }

        public SFTPMirrorFiltersDialog(SFTPMirrorFilters filters = null)
        {
            InitializeComponent();
            // InitializeComponent must run first, because LoadFilters needs the named controls it
            // creates.
            this.Filters = filters ?? new SFTPMirrorFilters();
            LoadFilters();
        }

        /// <summary>
        /// Checkboxes are only ever set to true here. Unchecked boxes keep the state they were
        /// created with.
        /// </summary>
        private void LoadFilters()
        {
            // Load current filter values into the UI
            txtFilePattern.Text = Filters.FilePattern ?? "";

            // File Attributes
            if (!string.IsNullOrEmpty(Filters.IncludeAttributes))
            {
                var includes = Filters.IncludeAttributes.Split(',');
                foreach (var attr in includes)
                {
                    // Only these four names are recognized, with exact case. Any other name is not
                    // shown, and it is lost when the dialog saves.
                    switch (attr.Trim())
                    {
                        case "ReadOnly": chkIncludeReadOnly.IsChecked = true; break;
                        case "Hidden": chkIncludeHidden.IsChecked = true; break;
                        case "System": chkIncludeSystem.IsChecked = true; break;
                        case "Archive": chkIncludeArchive.IsChecked = true; break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(Filters.ExcludeAttributes))
            {
                var excludes = Filters.ExcludeAttributes.Split(',');
                foreach (var attr in excludes)
                {
                    switch (attr.Trim())
                    {
                        case "ReadOnly": chkExcludeReadOnly.IsChecked = true; break;
                        case "Hidden": chkExcludeHidden.IsChecked = true; break;
                        case "System": chkExcludeSystem.IsChecked = true; break;
                        case "Archive": chkExcludeArchive.IsChecked = true; break;
                    }
                }
            }

            // Date filters
            if (Filters.OlderThanDays.HasValue)
            {
                chkOlderThan.IsChecked = true;
                // The number goes into the text box in the current culture. SaveFilters parses it
                // back the same way, so the value survives a round trip.
                txtOlderThanDays.Text = Filters.OlderThanDays.Value.ToString();
            }

            if (Filters.NewerThanDays.HasValue)
            {
                chkNewerThan.IsChecked = true;
                txtNewerThanDays.Text = Filters.NewerThanDays.Value.ToString();
            }

            // Size filters
            if (Filters.LargerThanMB.HasValue)
            {
                chkLargerThan.IsChecked = true;
                txtLargerThanMB.Text = Filters.LargerThanMB.Value.ToString();
            }

            if (Filters.SmallerThanMB.HasValue)
            {
                chkSmallerThan.IsChecked = true;
                txtSmallerThanMB.Text = Filters.SmallerThanMB.Value.ToString();
            }
        }

        /// <summary>
        /// Every field is overwritten. A filter that is unchecked, or whose number will not parse,
        /// becomes null, which turns that rule off without a message.
        /// </summary>
        private void SaveFilters()
        {
            // Save file pattern
            Filters.FilePattern = string.IsNullOrWhiteSpace(txtFilePattern.Text) ? null : txtFilePattern.Text.Trim();

            // Save include attributes
            var includeAttributes = new System.Collections.Generic.List<string>();
            if (chkIncludeReadOnly.IsChecked == true) includeAttributes.Add("ReadOnly");
            if (chkIncludeHidden.IsChecked == true) includeAttributes.Add("Hidden");
            if (chkIncludeSystem.IsChecked == true) includeAttributes.Add("System");
            if (chkIncludeArchive.IsChecked == true) includeAttributes.Add("Archive");

            // Joined with "," because ParseAttributes and LoadFilters both split on commas. An
            // empty selection becomes null so that HasActiveFilters sees no attribute rule.
            Filters.IncludeAttributes = includeAttributes.Count > 0 ? string.Join(",", includeAttributes) : null;

            // Save exclude attributes
            var excludeAttributes = new System.Collections.Generic.List<string>();
            if (chkExcludeReadOnly.IsChecked == true) excludeAttributes.Add("ReadOnly");
            if (chkExcludeHidden.IsChecked == true) excludeAttributes.Add("Hidden");
            if (chkExcludeSystem.IsChecked == true) excludeAttributes.Add("System");
            if (chkExcludeArchive.IsChecked == true) excludeAttributes.Add("Archive");

            Filters.ExcludeAttributes = excludeAttributes.Count > 0 ? string.Join(",", excludeAttributes) : null;

            // Save date filters
            if (chkOlderThan.IsChecked == true && int.TryParse(txtOlderThanDays.Text, out int olderThan))
            {
                Filters.OlderThanDays = olderThan;
            }
            else
            {
                Filters.OlderThanDays = null;
            }

            if (chkNewerThan.IsChecked == true && int.TryParse(txtNewerThanDays.Text, out int newerThan))
            {
                Filters.NewerThanDays = newerThan;
            }
            else
            {
                Filters.NewerThanDays = null;
            }

            // Save size filters
            if (chkLargerThan.IsChecked == true && double.TryParse(txtLargerThanMB.Text, out double largerThan))
            {
                Filters.LargerThanMB = largerThan;
            }
            else
            {
                Filters.LargerThanMB = null;
            }

            if (chkSmallerThan.IsChecked == true && double.TryParse(txtSmallerThanMB.Text, out double smallerThan))
            {
                Filters.SmallerThanMB = smallerThan;
            }
            else
            {
                Filters.SmallerThanMB = null;
            }
        }

        /// <summary>
        /// One handler serves several buttons and chooses by the Name given in the XAML. A name not
        /// listed here changes nothing.
        /// </summary>
        private void PatternButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            switch (button.Name)
            {
                case "btnAllFiles":
                    // The presets use ';', one of the separators that GetFilePatterns splits on.
                    txtFilePattern.Text = "*.*";
                    break;
                case "btnDocuments":
                    txtFilePattern.Text = "*.doc;*.docx;*.pdf;*.txt;*.rtf";
                    break;
                case "btnImages":
                    txtFilePattern.Text = "*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.tiff";
                    break;
                case "btnVideos":
                    txtFilePattern.Text = "*.mp4;*.avi;*.mkv;*.mov;*.wmv;*.flv";
                    break;
                case "btnArchives":
                    txtFilePattern.Text = "*.zip;*.rar;*.7z;*.tar;*.gz";
                    break;
            }
        }

        /// <summary>
        /// Each preset checks NewerThan and fills in a day count. The OlderThan settings are left
        /// as they were.
        /// </summary>
        private void DateButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            switch (button.Name)
            {
                case "btnToday":
                    chkNewerThan.IsChecked = true;
                    txtNewerThanDays.Text = "0";
                    break;
                case "btnLastWeek":
                    chkNewerThan.IsChecked = true;
                    txtNewerThanDays.Text = "7";
                    break;
                case "btnLastMonth":
                    chkNewerThan.IsChecked = true;
                    txtNewerThanDays.Text = "30";
                    break;
                case "btnLastYear":
                    chkNewerThan.IsChecked = true;
                    txtNewerThanDays.Text = "365";
                    break;
            }
        }

        /// <summary>
        /// Medium sets both bounds, 1 to 10 MB. The other presets set one bound and leave the
        /// opposite checkbox and text as they were, so they combine with earlier choices.
        /// </summary>
        private void SizeButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            switch (button.Name)
            {
                case "btnSmallFiles":
                    chkSmallerThan.IsChecked = true;
                    txtSmallerThanMB.Text = "1";
                    break;
                case "btnMediumFiles":
                    chkLargerThan.IsChecked = true;
                    txtLargerThanMB.Text = "1";
                    chkSmallerThan.IsChecked = true;
                    txtSmallerThanMB.Text = "10";
                    break;
                case "btnLargeFiles":
                    chkLargerThan.IsChecked = true;
                    txtLargerThanMB.Text = "10";
                    break;
                case "btnHugeFiles":
                    chkLargerThan.IsChecked = true;
                    txtLargerThanMB.Text = "100";
                    break;
            }
        }

        /// <summary>
        /// Resets only the controls. Filters changes only if OK is pressed afterwards.
        /// </summary>
        private void ClearAll_Click(object sender, RoutedEventArgs e)
        {
            // Clear all filter controls
            txtFilePattern.Text = "";

            // File Attributes
            chkIncludeReadOnly.IsChecked = false;
            chkIncludeHidden.IsChecked = false;
            chkIncludeSystem.IsChecked = false;
            chkIncludeArchive.IsChecked = false;
            chkExcludeReadOnly.IsChecked = false;
            chkExcludeHidden.IsChecked = false;
            chkExcludeSystem.IsChecked = false;
            chkExcludeArchive.IsChecked = false;

            // Date filters
            chkOlderThan.IsChecked = false;
            txtOlderThanDays.Text = "";
            chkNewerThan.IsChecked = false;
            txtNewerThanDays.Text = "";

            // Size filters
            chkLargerThan.IsChecked = false;
            txtLargerThanMB.Text = "";
            chkSmallerThan.IsChecked = false;
            txtSmallerThanMB.Text = "";
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Saving must come before DialogResult is set, because setting it on a modal window
            // closes the window.
            SaveFilters();
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without calling SaveFilters, so Filters keeps the values it had when the
            // dialog opened.
            this.DialogResult = false;
        }
    }
}
