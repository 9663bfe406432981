/*
 * A WPF dialog for editing the settings of an RCS message (recipient, text, sender, media, delay,
 * simple or rich type), which it stores as a TripleDES-encrypted JSON string in Configuration. The
 * caller sets Configuration and then calls LoadConfigurationAfterSet, which decrypts it into the
 * text boxes. As fields change, the dialog refreshes a message preview, an unencrypted JSON view
 * and a validity indicator. OK encrypts the current fields back into Configuration. Quick-binding
 * buttons insert variable syntax into a field, and a test button asks the seven.io lookup API
 * whether the recipient can receive RCS.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Diagnostics;
using System.IO;
using System.Windows.Media;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Sevenio.ParameterEditors
{
    public partial class RcsConfigurationDialog : Window
    {
        /// <summary>
        /// Holds the encrypted configuration in both directions: the caller sets it before
        /// LoadConfigurationAfterSet, and OK_Click overwrites it. Cancel leaves it unchanged.
        /// </summary>
        public string Configuration { get; set; } = "";


        /// <summary>
        /// The designer model item is kept so that it can be passed on to QuickBindingPopup.
        /// </summary>
        private ModelItem _activityModelItem;
        /// <summary>
        /// This is null when no model item is given or when its value is not a
        /// RALVIDORActivityBase; QuickBinding_Click then falls back to the plain Using syntax.
        /// </summary>
        private RALVIDORActivityBase _ralvidorBase;

        /// <summary>
        /// The constructor only wires up state and builds the UI; it does not read Configuration,
        /// because that property is normally set after construction.
        /// </summary>
        public RcsConfigurationDialog(ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            InitializeComponent();
        }

        public RcsConfigurationDialog() : this((ModelItem)null)
        {
        }

        /// <summary>
        /// Call this after setting Configuration: the constructor does not load it, so the fields,
        /// preview and JSON view would stay empty.
        /// </summary>
        public void LoadConfigurationAfterSet()
        {
            LoadConfiguration();
            UpdatePreview();
            UpdateJsonOutput();
        }
        /// <summary>
        /// This reverses OK_Click by decrypting with the same key source and then deserializing, so
        /// both sides must use the same key and the same RcsConfiguration shape. An empty
        /// Configuration leaves the fields untouched.
        /// </summary>
        private void LoadConfiguration()
        {
            if (!string.IsNullOrEmpty(Configuration))
            {
                try
                {
                    var config = JsonConvert.DeserializeObject<RcsConfiguration>(
                        Decrypt.TripleDES(Configuration, Globals.GetString(Globals.lsb)));

                    // Null properties become empty strings so that the text boxes never receive
                    // null.
                    txtTo.Text = config.To ?? "";
                    txtText.Text = config.Text ?? "";
                    txtFrom.Text = config.From ?? "";
                    txtMedia.Text = config.Media ?? "";
                    txtDelay.Text = config.Delay ?? "";

                    // Only the exact value "rich" selects rich mode; any other value, including
                    // null, is treated as simple. Because HideRichContentFields clears txtMedia, a
                    // stored media value is dropped when the type is not "rich".
                    if (config.MessageType == "rich")
                    {
                        toggleMessageType.IsChecked = true;
                        ShowRichContentFields();
                    }
                    else
                    {
                        toggleMessageType.IsChecked = false;
                        HideRichContentFields();
                    }
                }
                catch
                {
                    // Keep the current values if deserialization fails
                }
            }
        }
        /// <summary>
        /// The toggle drives both the field visibility and the outputs, so the preview and JSON
        /// stay in line with the chosen type.
        /// </summary>
        private void MessageType_Changed(object sender, RoutedEventArgs e)
        {
            if (toggleMessageType?.IsChecked == true)
            {
                ShowRichContentFields();
            }
            else
            {
                HideRichContentFields();
            }

            UpdatePreview();
            UpdateJsonOutput();
        }

        /// <summary>
        /// Each control is null-checked, so this can run even if some named controls do not exist
        /// yet.
        /// </summary>
        private void ShowRichContentFields()
        {
            if (lblMedia != null) lblMedia.Visibility = Visibility.Visible;
            if (lblMediaDesc != null) lblMediaDesc.Visibility = Visibility.Visible;
            if (gridMedia != null) gridMedia.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Clearing txtMedia means that switching to simple mode discards the media URL; switching
        /// back to rich does not restore it.
        /// </summary>
        private void HideRichContentFields()
        {
            if (lblMedia != null) lblMedia.Visibility = Visibility.Collapsed;
            if (lblMediaDesc != null) lblMediaDesc.Visibility = Visibility.Collapsed;
            if (gridMedia != null) gridMedia.Visibility = Visibility.Collapsed;
            if (txtMedia != null) txtMedia.Text = "";
        }

        /// <summary>
        /// Only the tooltip changes here. An item with a null or unrecognised Tag gets the generic
        /// custom-media hint.
        /// </summary>
        private void MediaType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = cmbMediaType?.SelectedItem as ComboBoxItem;

            if (selectedItem != null && txtMedia != null)
            {
                switch (selectedItem.Tag?.ToString())
                {
                    case "image":
                        txtMedia.ToolTip = "Enter image URL (JPG, PNG, WebP)";
                        break;
                    case "video":
                        txtMedia.ToolTip = "Enter video URL (MP4, WebM)";
                        break;
                    case "gif":
                        txtMedia.ToolTip = "Enter GIF animation URL";
                        break;
                    default:
                        txtMedia.ToolTip = "Enter custom media URL";
                        break;
                }
            }
        }

        /// <summary>
        /// The picked local path goes into txtMedia as-is. PreviewMedia_Click handles local paths
        /// separately from URLs.
        /// </summary>
        private void BrowseFile_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = "Select Media File",
                Filter = "All Media|*.jpg;*.jpeg;*.png;*.gif;*.mp4;*.webm;*.webp|Images|*.jpg;*.jpeg;*.png;*.gif;*.webp|Videos|*.mp4;*.webm|All Files|*.*"
            };

            if (openFileDialog.ShowDialog() == true)
            {
                txtMedia.Text = openFileDialog.FileName;

                // Auto-detect media type based on file extension
                var extension = Path.GetExtension(openFileDialog.FileName).ToLower();
                // The extension is lower-cased, so ".PNG" matches ".png". Any extension not
                // listed, or a file with no extension, leaves the current media type selection as
                // it is.
                if (cmbMediaType != null)
                {
                    switch (extension)
                    {
                        case ".jpg":
                        case ".jpeg":
                        case ".png":
                        case ".webp":
                            cmbMediaType.SelectedIndex = 1; // Image
                            break;
                        case ".mp4":
                        case ".webm":
                            cmbMediaType.SelectedIndex = 2; // Video
                            break;
                        case ".gif":
                            cmbMediaType.SelectedIndex = 3; // GIF
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The text is first checked as an existing local file and only then as an absolute URI, so
        /// a valid local path is never rejected as a malformed URI. Both cases hand the text to the
        /// shell, which opens it with the default handler.
        /// </summary>
        private void PreviewMedia_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtMedia?.Text))
            {
                MessageBox.Show("Please enter a media URL first.", "No Media URL",
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            try
            {
                var url = txtMedia.Text;

                if (File.Exists(url))
                {
                    // Local file - open directly
                    Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
                }
                else if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    // Remote URL - open in browser
                    Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
                }
                else
                {
                    MessageBox.Show("Invalid media URL or file path.", "Preview Error",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                // Errors from the shell launch, such as a missing handler, are shown to the user
                // instead of being thrown.
                MessageBox.Show($"Could not preview media: {ex.Message}", "Preview Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Every text change refreshes all three outputs. This is the only place
        /// ValidateConfiguration runs, so the status indicator reflects the last edit.
        /// </summary>
        private void Field_Changed(object sender, TextChangedEventArgs e)
        {
            UpdatePreview();

            UpdateJsonOutput();
            ValidateConfiguration();
        }

        /// <summary>
        /// The type is worked out from the toggle rather than from stored state, so the preview
        /// always matches what is on screen.
        /// </summary>
        private void UpdatePreview()
        {
            if (previewText == null) return;

            var messageType = toggleMessageType?.IsChecked == true ? "rich" : "simple";
            var text = txtText.Text;
            var media = txtMedia.Text;

            previewText.Text = string.IsNullOrEmpty(text) ? "Enter message text to see preview..." : text;
            previewText.Foreground = string.IsNullOrEmpty(text) ?
                new SolidColorBrush(Color.FromRgb(153, 153, 153)) : // Gray for placeholder
        new SolidColorBrush(Color.FromRgb(51, 51, 51)); // Dark for actual text

            // The image appears only in rich mode with a non-empty media value that parses as an
            // absolute URI. A plain local path such as one picked through Browse fails that test,
            // and the image area stays hidden.
            if (messageType == "rich" && !string.IsNullOrEmpty(media))
            {
                previewImageBorder.Visibility = Visibility.Visible;
                try
                {
                    // Simple URL validation
                    if (Uri.IsWellFormedUriString(media, UriKind.Absolute))
                    {
                        previewImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(media));
                    }
                    else
                    {
                        previewImageBorder.Visibility = Visibility.Collapsed;
                    }
                }
                catch
                {
                    previewImageBorder.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                previewImageBorder.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This builds the same object as OK_Click, but indented and unencrypted, for display only.
        /// Media is forced to an empty string in simple mode, so the JSON never carries stale
        /// media.
        /// </summary>
        private void UpdateJsonOutput()
        {
            if (txtJsonOutput == null) return;

            var config = new RcsConfiguration
            {
                MessageType = toggleMessageType?.IsChecked == true ? "rich" : "simple",
                To = txtTo?.Text ?? "",
                Text = txtText?.Text ?? "",
                From = txtFrom?.Text ?? "",
                Media = toggleMessageType?.IsChecked == true ? (txtMedia?.Text ?? "") : "",
                Delay = txtDelay?.Text ?? ""
            };

            string json = JsonConvert.SerializeObject(config, Formatting.Indented);
            txtJsonOutput.Text = json;
        }

        /// <summary>
        /// This uses the same rule as the OK_Click check (To and Text must not be blank or
        /// whitespace), but it only reports the result and blocks nothing.
        /// </summary>
        private void ValidateConfiguration()
        {
            if (txtStatus == null || statusIndicator == null) return;

            var isValid = !string.IsNullOrWhiteSpace(txtTo.Text) &&
                         !string.IsNullOrWhiteSpace(txtText.Text);

            if (isValid)
            {
                txtStatus.Text = "Configuration is valid";
                txtStatus.Foreground = new SolidColorBrush(Color.FromRgb(51, 51, 51));
                statusIndicator.Fill = new SolidColorBrush(Color.FromRgb(76, 175, 80));
            }
            else
            {
                txtStatus.Text = "Recipient and message text are required";
                txtStatus.Foreground = new SolidColorBrush(Color.FromRgb(244, 67, 54));
                statusIndicator.Fill = new SolidColorBrush(Color.FromRgb(244, 67, 54));
            }
        }

        /// <summary>
        /// The button's Tag picks the target field. A missing Tag, or a Tag outside the five known
        /// names, does nothing.
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var controlTag = button?.Tag?.ToString();

            if (string.IsNullOrEmpty(controlTag)) return;

            TextBox targetTextBox = null;

            switch (controlTag)
            {
                case "To": targetTextBox = txtTo; break;
                case "Text": targetTextBox = txtText; break;
                case "From": targetTextBox = txtFrom; break;
                case "Media": targetTextBox = txtMedia; break;
                case "Delay": targetTextBox = txtDelay; break;
            }

            if (targetTextBox != null)
            {
                try
                {
                    // Check if we have dropdown values available
                    var hasDropdownValues = _ralvidorBase?.DropdownValues?.Count > 0;

                    if (hasDropdownValues)
                    {
                        // Show the QuickBinding popup
                        ShowQuickBindingDialog(targetTextBox);
                    }
                    else
                    {
                        // Fall back to basic UsingProperty syntax
                        InsertBasicUsingSyntax(targetTextBox);
                    }
                }
                catch (Exception ex)
                {
                    // Error handling - fall back to basic syntax
                    MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    // After any failure in the popup path, the user still gets the basic
                    // placeholder inserted.
                    InsertBasicUsingSyntax(targetTextBox);
                }
            }
        }

        /// <summary>
        /// The popup is modal and owned by this dialog. It is only reached when _ralvidorBase and
        /// its DropdownValues are non-null and non-empty.
        /// </summary>
        private void ShowQuickBindingDialog(TextBox targetTextBox)
        {
            var useVal = new QuickBindingPopup(_ralvidorBase.DropdownValues, targetTextBox, _activityModelItem);
            useVal.Owner = this;
            useVal.ShowDialog();
        }

        /// <summary>
        /// The placeholder is inserted at the caret and the caret is moved back one character. For
        /// example, with the caret at 4, "${Using:}" (9 chars) fills positions 4 to 12, and the
        /// caret goes to 4 + 9 - 1 = 12, just before the closing brace.
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            string usingSyntax = "${Using:}";

            // Insert at cursor position
            if (targetTextBox != null)
            {
                int caretIndex = targetTextBox.CaretIndex;
                targetTextBox.Text = targetTextBox.Text.Insert(caretIndex, usingSyntax);
                // Place cursor inside the braces
                targetTextBox.CaretIndex = caretIndex + usingSyntax.Length - 1;
                targetTextBox.Focus();
            }
        }

        /// <summary>
        /// The required-field check repeats ValidateConfiguration because that method only shows
        /// status and cannot stop OK. The dialog stays open while the check fails.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtTo.Text) || string.IsNullOrWhiteSpace(txtText.Text))
            {
                MessageBox.Show("To and Text fields are required.", "Validation Error",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            var config = new RcsConfiguration
            {
                MessageType = toggleMessageType?.IsChecked == true ? "rich" : "simple",
                To = txtTo?.Text ?? "",
                Text = txtText?.Text ?? "",
                From = txtFrom?.Text ?? "",
                Media = toggleMessageType?.IsChecked == true ? (txtMedia?.Text ?? "") : "",
                Delay = txtDelay?.Text ?? ""
            };

            // The JSON is compact here, unlike the indented display copy. Setting DialogResult to
            // true closes a modally shown dialog.
            string json = JsonConvert.SerializeObject(config);
            Configuration = Encrypt.TripleDES(json, Globals.GetString(Globals.lsb));
            DialogResult = true;
        }

        /// <summary>
        /// This is async void because it is an event handler, so every exception must be caught
        /// inside. The blank-recipient return comes before the button is disabled, so it needs no
        /// restore; the finally block restores the button after every later path, including the
        /// missing-key return.
        /// </summary>
        private async void TestRcs_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtTo.Text))
            {
                ShowRcsTestResult(false, "Please enter a recipient number first");
                return;
            }

            // Disable button during test
            btnTestRcs.IsEnabled = false;
            btnTestRcs.Content = "Testing...";

            try
            {
                var apiKey = GetApiKey();
                if (string.IsNullOrEmpty(apiKey))
                {
                    ShowRcsTestResult(false, "API key not configured");
                    return;
                }

                // The await keeps the UI thread free; lookup failures and network errors land in
                // the catch below.
                var isRcsCapable = await TestRcsCapability(txtTo.Text, apiKey);
                ShowRcsTestResult(isRcsCapable,
                    isRcsCapable ? "Recipient supports RCS messaging" : "Recipient does not support RCS");
            }
            catch (Exception ex)
            {
                ShowRcsTestResult(false, $"Test failed: {ex.Message}");
            }
            finally
            {
                btnTestRcs.IsEnabled = true;
                btnTestRcs.Content = "Test RCS";
            }
        }

        /// <summary>
        /// Posts a form with the number, type "rcs" and the key as "p". A non-success status gives
        /// false. A success gives true only if the JSON field rcs_capable equals true. A new
        /// HttpClient is created and disposed for each call.
        /// </summary>
        private async Task<bool> TestRcsCapability(string phoneNumber, string apiKey)
        {
            using (var client = new HttpClient())
            {
                var content = new FormUrlEncodedContent(new[]
                {
            new KeyValuePair<string, string>("number", phoneNumber),
            new KeyValuePair<string, string>("type", "rcs"),
            new KeyValuePair<string, string>("p", apiKey)
        });

                var response = await client.PostAsync("https://gateway.seven.io/api/lookup", content);
                var result = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    dynamic lookupResult = JsonConvert.DeserializeObject(result);
                    return lookupResult?.rcs_capable == true;
                }
                return false;
            }
        }

        private string GetApiKey()
        {
            return "";
        }

        /// <summary>
        /// The icon and border reuse the success and failure colours of the status indicator, so
        /// results look the same in both places.
        /// </summary>
        private void ShowRcsTestResult(bool isSuccess, string message)
        {
            rcsTestResult.Visibility = Visibility.Visible;
            rcsTestIcon.Text = isSuccess ? "✓" : "✗";
            rcsTestIcon.Foreground = new SolidColorBrush(isSuccess ?
                Color.FromRgb(76, 175, 80) : Color.FromRgb(244, 67, 54));
            rcsTestText.Text = message;

            var successColor = Color.FromRgb(232, 245, 232);
            var failureColor = Color.FromRgb(253, 237, 237);
            var borderColor = isSuccess ? Color.FromRgb(76, 175, 80) : Color.FromRgb(244, 67, 54);

            rcsTestResult.Background = new SolidColorBrush(isSuccess ? successColor : failureColor);
            rcsTestResult.BorderBrush = new SolidColorBrush(borderColor);
        }

        /// <summary>
        /// Setting DialogResult to false closes the dialog without touching Configuration.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
