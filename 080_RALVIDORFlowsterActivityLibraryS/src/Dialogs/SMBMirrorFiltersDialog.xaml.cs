/*
 * A WPF dialog for editing a set of file filters. The constructor copies the filter's values into
 * text boxes and check boxes, and the preset buttons fill those controls with ready-made values.
 * Only the OK handler writes the controls back into the same filter object through SaveFilters,
 * then closes with a true result; closing any other way leaves the object as LoadFilters found it.
 * Attribute sets travel as comma-separated names and file patterns as semicolon-separated text.
 * Date and size limits are nullable numbers, null when their check box is off or their text does
 * not parse.
 */
using System;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Dialogs
{
    public partial class SMBMirrorFiltersDialog : Window
    {
        /// <summary>
        /// The object the dialog reads on load and writes only on OK; callers should read it after
        /// the dialog returns true.
        /// </summary>
        public SMBMirrorFilters Filters { get; private set; }

        /// <summary>
        /// A null argument is replaced by a fresh default filter, so LoadFilters and SaveFilters
        /// never dereference null. LoadFilters must follow InitializeComponent because the named
        /// controls exist only after it.
        /// </summary>
        public SMBMirrorFiltersDialog(SMBMirrorFilters filters = null)
        {
            InitializeComponent();
            Filters = filters ?? new SMBMirrorFilters();
            LoadFilters();
        }

        private void LoadFilters()
        {
            // Load file patterns
            txtFilePattern.Text = Filters.FilePattern ?? "";
            // A null pattern is shown as an empty box; SaveFilters turns an empty box back into
            // null.
            txtExcludeFilePattern.Text = Filters.ExcludeFilePattern ?? "";

            // Load include attributes
            if (!string.IsNullOrEmpty(Filters.IncludeAttributes))
            {
                // Each name is trimmed before matching, so "ReadOnly, Hidden" checks two boxes.
                // Matching is case-sensitive and unknown names are ignored. Boxes are only ever
                // set to true here, never cleared.
                var includes = Filters.IncludeAttributes.Split(',');
                foreach (var attr in includes)
                {
                    switch (attr.Trim())
                    {
                        case "ReadOnly": chkIncludeReadOnly.IsChecked = true; break;
                        case "Hidden": chkIncludeHidden.IsChecked = true; break;
                        case "System": chkIncludeSystem.IsChecked = true; break;
                        case "Archive": chkIncludeArchive.IsChecked = true; break;
                    }
                }
            }

            // Load exclude attributes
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

            // Load date filters
            if (Filters.OlderThanDays.HasValue)
            {
                // When a limit has no value, its check box and text box are left untouched.
                chkOlderThan.IsChecked = true;
                txtOlderThanDays.Text = Filters.OlderThanDays.Value.ToString();
            }

            if (Filters.NewerThanDays.HasValue)
            {
                chkNewerThan.IsChecked = true;
                txtNewerThanDays.Text = Filters.NewerThanDays.Value.ToString();
            }

            // Load size filters
            if (Filters.LargerThanMB.HasValue)
            {
                chkLargerThan.IsChecked = true;
                // ToString uses the current culture, and SaveFilters parses with the same culture.
                // For example, 2.5 shows as "2,5" under a comma-decimal culture and reads back as
                // 2.5.
                txtLargerThanMB.Text = Filters.LargerThanMB.Value.ToString();
            }

            if (Filters.SmallerThanMB.HasValue)
            {
                chkSmallerThan.IsChecked = true;
                txtSmallerThanMB.Text = Filters.SmallerThanMB.Value.ToString();
            }
        }

        /// <summary>
        /// Whitespace-only pattern text becomes null; any other text is stored trimmed.
        /// </summary>
        private void SaveFilters()
        {
            // Save file patterns
            Filters.FilePattern = string.IsNullOrWhiteSpace(txtFilePattern.Text) ? null : txtFilePattern.Text.Trim();
            Filters.ExcludeFilePattern = string.IsNullOrWhiteSpace(txtExcludeFilePattern.Text) ? null : txtExcludeFilePattern.Text.Trim();

            // Save include attributes
            var includeAttrs = new System.Collections.Generic.List<string>();
            // Names are collected in a fixed order, so checking Archive and Hidden gives
            // "Hidden,Archive". With nothing checked the value is null, which LoadFilters treats
            // as no attributes.
            if (chkIncludeReadOnly.IsChecked == true) includeAttrs.Add("ReadOnly");
            if (chkIncludeHidden.IsChecked == true) includeAttrs.Add("Hidden");
            if (chkIncludeSystem.IsChecked == true) includeAttrs.Add("System");
            if (chkIncludeArchive.IsChecked == true) includeAttrs.Add("Archive");
            Filters.IncludeAttributes = includeAttrs.Count > 0 ? string.Join(",", includeAttrs) : null;

            // Save exclude attributes
            var excludeAttrs = new System.Collections.Generic.List<string>();
            if (chkExcludeReadOnly.IsChecked == true) excludeAttrs.Add("ReadOnly");
            if (chkExcludeHidden.IsChecked == true) excludeAttrs.Add("Hidden");
            if (chkExcludeSystem.IsChecked == true) excludeAttrs.Add("System");
            if (chkExcludeArchive.IsChecked == true) excludeAttrs.Add("Archive");
            Filters.ExcludeAttributes = excludeAttrs.Count > 0 ? string.Join(",", excludeAttrs) : null;

            // Save date filters
            if (chkOlderThan.IsChecked == true && int.TryParse(txtOlderThanDays.Text, out int olderDays))
                Filters.OlderThanDays = olderDays;
            else
                Filters.OlderThanDays = null;

            // A checked box whose text fails to parse, such as "" or "abc", silently stores null,
            // the same as an unchecked box. No error is shown, and negative numbers are accepted
            // as typed.
            if (chkNewerThan.IsChecked == true && int.TryParse(txtNewerThanDays.Text, out int newerDays))
                Filters.NewerThanDays = newerDays;
            else
                Filters.NewerThanDays = null;

            // Save size filters
            if (chkLargerThan.IsChecked == true && double.TryParse(txtLargerThanMB.Text, out double largerMB))
                Filters.LargerThanMB = largerMB;
            else
                Filters.LargerThanMB = null;

            // Sizes are parsed as double in the current culture, so fractional megabytes like 0.5
            // are kept.
            if (chkSmallerThan.IsChecked == true && double.TryParse(txtSmallerThanMB.Text, out double smallerMB))
                Filters.SmallerThanMB = smallerMB;
            else
                Filters.SmallerThanMB = null;
        }

        #region Quick Pattern Buttons

        /// <summary>
        /// Buttons are told apart by their Name, which must match these strings exactly. A matching
        /// button replaces the whole include pattern, and an unmatched button changes nothing.
        /// </summary>
        private void PatternButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            switch (button.Name)
            {
                case "btnAllFiles": txtFilePattern.Text = "*.*"; break;
                case "btnDocuments": txtFilePattern.Text = "*.doc;*.docx;*.pdf;*.txt;*.rtf"; break;
                case "btnImages": txtFilePattern.Text = "*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.tiff"; break;
                case "btnVideos": txtFilePattern.Text = "*.mp4;*.avi;*.mkv;*.mov;*.wmv;*.flv"; break;
                case "btnArchives": txtFilePattern.Text = "*.zip;*.rar;*.7z;*.tar;*.gz"; break;
            }
        }

        private void ExcludePatternButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            // Exclude presets append to the existing text rather than replace it. For example,
            // "*.log" plus the temp button gives "*.log;*.tmp;*.temp;*~;*.bak". Duplicates are not
            // removed, so pressing a button twice adds its patterns twice.
            var currentText = txtExcludeFilePattern.Text.Trim();
            string newPattern = "";

            switch (button.Name)
            {
                case "btnExcludeTemp": newPattern = "*.tmp;*.temp;*~;*.bak"; break;
                case "btnExcludeSystem": newPattern = "thumbs.db;desktop.ini;*.sys;*.ini"; break;
                case "btnExcludeOfficeTemp": newPattern = "~$*;*.tmp;~*.tmp"; break;
                case "btnExcludeLogs": newPattern = "*.log;*.trace;*.err"; break;
                case "btnExcludeBackups": newPattern = "*.bak;*.backup;*.old;*~"; break;
            }

            // When no case matched, newPattern stays empty and both branches are skipped, so the
            // box is unchanged.
            if (!string.IsNullOrEmpty(currentText) && !string.IsNullOrEmpty(newPattern))
                txtExcludeFilePattern.Text = currentText + ";" + newPattern;
            else if (!string.IsNullOrEmpty(newPattern))
                txtExcludeFilePattern.Text = newPattern;
        }

        private void DateButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            switch (button.Name)
            {
                // Each date preset sets only the newer-than limit; today is 0 days. A previously
                // set older-than limit stays checked alongside it.
                case "btnToday": chkNewerThan.IsChecked = true; txtNewerThanDays.Text = "0"; break;
                case "btnLastWeek": chkNewerThan.IsChecked = true; txtNewerThanDays.Text = "7"; break;
                case "btnLastMonth": chkNewerThan.IsChecked = true; txtNewerThanDays.Text = "30"; break;
                case "btnLastYear": chkNewerThan.IsChecked = true; txtNewerThanDays.Text = "365"; break;
            }
        }

        private void SizeButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            switch (button.Name)
            {
                case "btnSmallFiles": chkSmallerThan.IsChecked = true; txtSmallerThanMB.Text = "1"; break;
                // Medium sets both bounds (over 1 MB, under 10 MB). The other presets set a single
                // bound and leave the other one as it was. For example, Large after Small leaves
                // both "larger than 10" and "smaller than 1" checked.
                case "btnMediumFiles": chkLargerThan.IsChecked = true; txtLargerThanMB.Text = "1"; chkSmallerThan.IsChecked = true; txtSmallerThanMB.Text = "10"; break;
                case "btnLargeFiles": chkLargerThan.IsChecked = true; txtLargerThanMB.Text = "10"; break;
                case "btnHugeFiles": chkLargerThan.IsChecked = true; txtLargerThanMB.Text = "100"; break;
            }
        }

        /// <summary>
        /// Resets only the controls. Filters keeps its old values until OK runs SaveFilters.
        /// </summary>
        private void ClearAll_Click(object sender, RoutedEventArgs e)
        {
            txtFilePattern.Text = "";
            txtExcludeFilePattern.Text = "";
            chkIncludeReadOnly.IsChecked = false;
            chkIncludeHidden.IsChecked = false;
            chkIncludeSystem.IsChecked = false;
            chkIncludeArchive.IsChecked = false;
            chkExcludeReadOnly.IsChecked = false;
            chkExcludeHidden.IsChecked = false;
            chkExcludeSystem.IsChecked = false;
            chkExcludeArchive.IsChecked = false;
            chkOlderThan.IsChecked = false;
            txtOlderThanDays.Text = "";
            chkNewerThan.IsChecked = false;
            txtNewerThanDays.Text = "";
            chkLargerThan.IsChecked = false;
            txtLargerThanMB.Text = "";
            chkSmallerThan.IsChecked = false;
            txtSmallerThanMB.Text = "";
        }

        #endregion

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The controls are saved before DialogResult is set, because setting DialogResult
            // closes the window.
            SaveFilters();
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without calling SaveFilters, so nothing typed in the dialog reaches Filters.
            DialogResult = false;
        }
    }
}
