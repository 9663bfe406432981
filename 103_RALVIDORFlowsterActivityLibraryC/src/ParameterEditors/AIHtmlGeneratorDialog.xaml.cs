/*
 * Hosts a WPF dialog where the user edits an HTML document in a text box, sees it rendered in an
 * embedded WebBrowser, and can ask an AI chat-completions endpoint to write or rework it. The
 * editor text is the single source of truth. Toolbar buttons, colour swatches, table and template
 * buttons and Quick Binding all rewrite it, and each change schedules a debounced preview. The
 * preview renders a copy rewritten by OptimizeHtmlForWebBrowser and OptimizeCssForIE, while the
 * editor keeps the HTML as written. Generation builds a prompt, posts it through CallChatGPT,
 * cleans the reply in CleanAIResponse and writes the result back into the editor. The caller may
 * set HtmlContent before showing the dialog and reads HtmlContent after Save closes it with
 * DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Settings = RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.Settings;
namespace RALVIDOR.Flowster.ActivityLibrary.Communication.ParameterEditors
{
    public partial class AIHtmlGeneratorDialog : Window
    {
        /// <summary>
        /// Set by the Optimize button just before it reuses the Generate handler.
        /// BuildOptimizedPrompt reads it to embed the current editor HTML in the prompt and resets
        /// it to false once it has done so, so a later plain Generate click sends no existing code.
        /// </summary>
        private bool _isOptimizingMode = false;
        /// <summary>
        /// Null when no model item was given or its value is not a RALVIDORActivityBase; Quick
        /// Binding then inserts the plain placeholder.
        /// </summary>
        private RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// Kept only to be handed on to QuickBindingPopup together with the editor; the constructor
        /// also derives _ralvidorBase from its current value.
        /// </summary>
        private System.Activities.Presentation.Model.ModelItem _activityModelItem = null;
        // Color palettes
        private readonly Dictionary<string, string> _textColors = new Dictionary<string, string>
        {
            { "Black", "#000000" }, { "Dark Gray", "#333333" }, { "Gray", "#666666" }, { "Light Gray", "#999999" },
            { "White", "#FFFFFF" }, { "Red", "#DC3545" }, { "Green", "#28A745" }, { "Blue", "#007BFF" },
            { "Orange", "#FD7E14" }, { "Yellow", "#FFC107" }, { "Purple", "#6F42C1" }, { "Pink", "#E83E8C" },
            { "Cyan", "#17A2B8" }, { "Teal", "#20C997" }, { "Indigo", "#6610F2" }, { "Brown", "#795548" }
        };
        /// <summary>
        /// Maps display names to CSS values for the background swatches. Every value except the
        /// literal "transparent" must be a string ColorConverter can parse, because
        /// InitializeColorPalettes turns it into a solid brush. The swatch Tag keeps the raw
        /// string, so the inserted CSS is exactly this value; for example Light Green gives
        /// background-color: #D4EDDA.
        /// </summary>
        private readonly Dictionary<string, string> _backgroundColors = new Dictionary<string, string>
        {
            { "Transparent", "transparent" }, { "White", "#FFFFFF" }, { "Light Gray", "#F8F9FA" },
            { "Gray", "#E9ECEF" }, { "Dark Gray", "#6C757D" }, { "Primary", "#007BFF" },
            { "Success", "#28A745" }, { "Info", "#17A2B8" }, { "Warning", "#FFC107" },
            { "Danger", "#DC3545" }, { "Light", "#F8F9FA" }, { "Dark", "#343A40" },
            { "Muted", "#6C757D" }, { "Light Blue", "#D1ECF1" }, { "Light Green", "#D4EDDA" },
            { "Light Yellow", "#FFF3CD" }, { "Light Red", "#F8D7DA" }, { "Light Purple", "#E2E3F3" },
            { "Cream", "#FDF6E3" }, { "Mint", "#F0FFF4" }
        };
        /// <summary>
        /// Exchanges the document with the caller. The getter prefers the live editor text, so
        /// manual edits, generated HTML and template choices are all returned; the backing field is
        /// used only while the editor control does not exist.
        /// </summary>
        public string HtmlContent
        {
            get => txt_HtmlEditor?.Text ?? _htmlContent;

            set
            {
                // The field is stored as well because InitializeDialog, running on Loaded, copies
                // a non-empty _htmlContent into the editor again and renders it, so a value set
                // between construction and display is what the user first sees.
                _htmlContent = value;
                if (txt_HtmlEditor != null)
                {
                    txt_HtmlEditor.Text = value ?? "";
                    // Refreshes the preview at once instead of waiting for the debounced
                    // TextChanged path.
                    UpdatePreview();
                }
            }
        }

        private string _htmlContent = "";
        /// <summary>
        /// Debounce flag for the preview: it is true while a timer is pending, so further
        /// keystrokes in that window start no second timer.
        /// </summary>
        private bool _isUpdatingPreview = false;
        private bool _isInitialized = false;

        /// <summary>
        /// Resolves the activity behind the optional model item before InitializeComponent, then
        /// wires two Loaded handlers: the palette builder, attached inside InitializeColorPalettes,
        /// is added before Window_Loaded.
        /// </summary>
        public AIHtmlGeneratorDialog(System.Activities.Presentation.Model.ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            InitializeComponent();

            InitializeColorPalettes();
            Loaded += Window_Loaded;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeDialog();
        }

        private void InitializeColorPalettes()
        {
            // Initialize colors after UI is loaded to prevent null references
            this.Loaded += (sender, e) =>
            {
                // FindName looks the panels up by their XAML names; if either panel is absent, its
                // swatches are skipped instead of causing an exception.
                if (FindName("panel_TextColors") is Panel textPanel)
                {
                    // Builds one swatch per _textColors entry, with the name as tooltip and the
                    // hex value as Tag. FindResource throws if the ColorButton style is not in
                    // scope, and ConvertFromString throws for a value it cannot parse, so new
                    // palette entries must be valid colour strings.
                    foreach (var color in _textColors)
                    {
                        var button = new Button
                        {
                            Style = (Style)FindResource("ColorButton"),
                            Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color.Value)),
                            ToolTip = color.Key,
                            Tag = color.Value
                        };
                        // The click handler reads the colour back from Tag rather than from a
                        // closure, so each button carries everything its click needs.
                        button.Click += TextColorButton_Click;
                        textPanel.Children.Add(button);
                    }
                }

                if (FindName("panel_BackgroundColors") is Panel bgPanel)
                {
                    foreach (var color in _backgroundColors)
                    {
                        var button = new Button
                        {
                            Style = (Style)FindResource("ColorButton"),
                            ToolTip = color.Key,
                            Tag = color.Value
                        };

                        // Only the exact lower-case "transparent" value gets the tiled light-gray
                        // brush, which keeps an otherwise invisible swatch visible on the panel.
                        if (color.Value == "transparent")
                        {
                            // Create checkered pattern for transparent
                            var drawingBrush = new DrawingBrush
                            {
                                TileMode = TileMode.Tile,
                                Viewport = new Rect(0, 0, 8, 8),
                                ViewportUnits = BrushMappingMode.Absolute,
                                Drawing = new GeometryDrawing
                                {
                                    Brush = Brushes.LightGray,
                                    Geometry = new RectangleGeometry(new Rect(0, 0, 4, 4))
                                }
                            };
                            button.Background = drawingBrush;
                        }
                        else
                        {
                            button.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color.Value));
                        }

                        // Background swatches feed BackgroundColorButton_Click, which emits
                        // background-color instead of color.
                        button.Click += BackgroundColorButton_Click;
                        bgPanel.Children.Add(button);
                    }
                }
            };
        }

        /// <summary>
        /// Turns a swatch click into a color declaration. For example, the Red swatch (Tag #DC3545)
        /// yields color: #DC3545, which InsertStyleTag wraps in a span around the selection or
        /// inserts as an empty span at the caret.
        /// </summary>
        private void TextColorButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button button && button.Tag is string color)
            {
                InsertStyleTag($"color: {color}");
            }
        }

        /// <summary>
        /// Works like TextColorButton_Click but emits background-color; for the Transparent swatch
        /// the declaration is background-color: transparent.
        /// </summary>
        private void BackgroundColorButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button button && button.Tag is string color)
            {
                InsertStyleTag($"background-color: {color}");
            }
        }

        /// <summary>
        /// Runs on Loaded and chooses the editor's starting text by precedence: content set through
        /// HtmlContent first, otherwise the basic template if the editor is still empty, otherwise
        /// whatever the editor already holds.
        /// </summary>
        private void InitializeDialog()
        {
            // Initialize controls safely
            if (cmb_FontFamily != null)
                cmb_FontFamily.SelectedIndex = 0;
            // Index 4 selects the fifth entry of the font-size list as defined in XAML; both combo
            // assignments are skipped if the controls are missing.
            if (cmb_FontSize != null)
                cmb_FontSize.SelectedIndex = 4;

            // The initial text is assigned before TextChanged is subscribed below, so it renders
            // through the direct UpdatePreview call rather than by starting the 800 ms timer.
            if (!string.IsNullOrEmpty(_htmlContent) && txt_HtmlEditor != null)
            {
                txt_HtmlEditor.Text = _htmlContent;
                UpdatePreview();
            }
            else if (txt_HtmlEditor != null && string.IsNullOrEmpty(txt_HtmlEditor.Text))
            {
                // Set default template
                txt_HtmlEditor.Text = GetBasicHtmlTemplate();
                UpdatePreview();
            }

            // Attach event handlers safely
            if (txt_HtmlEditor != null)
            {
                // Subscribed here and not in the constructor, so every later edit goes through the
                // debounce and the line-number update; this includes text written by the toolbar,
                // templates and AI generation.
                txt_HtmlEditor.TextChanged += Txt_HtmlEditor_TextChanged;
                // Caret moves without any edit also refresh the line number.
                txt_HtmlEditor.SelectionChanged += Txt_HtmlEditor_SelectionChanged;
            }

            // Focus on prompt textbox safely
            txt_Prompt?.Focus();
        }

        /// <summary>
        /// Throttles preview rendering. The first change in a burst sets _isUpdatingPreview and
        /// starts a one-shot 800 ms timer, and changes while it runs only update the line number.
        /// The timer is not restarted, so the preview fires 800 ms after the first change, not the
        /// last. Edits at 0, 300 and 700 ms give one render at about 800 ms showing all three, and
        /// an edit at 900 ms arms a new timer.
        /// </summary>
        private void Txt_HtmlEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_isUpdatingPreview)
            {
                _isUpdatingPreview = true;
                var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(800) };
                timer.Tick += (s, args) => {
                    // Stopping inside Tick makes the timer fire once; clearing the flag after
                    // rendering lets the next change arm a new timer.
                    timer.Stop();
                    UpdatePreview();
                    _isUpdatingPreview = false;
                };
                timer.Start();
            }
            // The line number is updated on every change, independent of the debounce.
            UpdateLineNumber();
        }

        private void Txt_HtmlEditor_SelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateLineNumber();
        }

        /// <summary>
        /// Shows the one-based line of the caret. GetLineIndexFromCharacterIndex is zero-based, so
        /// a caret on the third line gives index 2 and displays 3.
        /// </summary>
        private void UpdateLineNumber()
        {
            if (txt_HtmlEditor != null && txt_LineNumber != null)
            {
                var lineIndex = txt_HtmlEditor.GetLineIndexFromCharacterIndex(txt_HtmlEditor.CaretIndex);
                txt_LineNumber.Text = (lineIndex + 1).ToString();
            }
        }

        /// <summary>
        /// Renders the editor text, never the stored field, after OptimizeHtmlForWebBrowser has
        /// rewritten a copy; the editor itself keeps the unmodified HTML. An empty editor leaves
        /// the previous page in the browser.
        /// </summary>
        private void UpdatePreview()
        {
            if (webBrowser_Preview != null)
            {
                if (!string.IsNullOrEmpty(txt_HtmlEditor?.Text))
                {
                    try
                    {
                        // WebBrowser-optimized HTML rendering with IE compatibility
                        string optimizedHtml = OptimizeHtmlForWebBrowser(txt_HtmlEditor.Text);
                        // NavigateToString renders the string directly, with no file or URL
                        // involved.
                        webBrowser_Preview.NavigateToString(optimizedHtml);
                    }
                    catch (Exception ex)
                    {
                        // Any exception from rewriting or navigation becomes a small error page
                        // carrying the exception message, so a bad document replaces the preview
                        // instead of escaping the dialog.
                        string errorHtml = $@"<!DOCTYPE html>
<html>
<head>
    <meta charset='UTF-8'>
    <style>
        body {{ 
            padding: 20px; 
            font-family: Arial, sans-serif; 
            background-color: #f8f9fa; 
        }}
        .error-container {{ 
            background: white; 
            padding: 20px; 
            border-radius: 8px; 
            border-left: 4px solid #dc3545; 
        }}
        h3 {{ color: #dc3545; margin-bottom: 10px; }}
        p {{ color: #666; line-height: 1.5; }}
    </style>
</head>
<body>
    <div class='error-container'>
        <h3>Preview Error</h3>
        <p>{ex.Message}</p>
    </div>
</body>
</html>";
                        webBrowser_Preview.NavigateToString(errorHtml);
                    }
                }
            }
        }

        /// <summary>
        /// Produces the preview variant of the document in a fixed order: DOCTYPE, compatibility
        /// meta tags after the head tag, CSS rewriting, then extra fallback rules. The CSS
        /// rewriting runs before the fallback block is added, so the fallback's own display: flex
        /// line is not expanded a second time.
        /// </summary>
        private string OptimizeHtmlForWebBrowser(string html)
        {
            // Null or whitespace input is returned as is, before Trim could run on null.
            if (string.IsNullOrWhiteSpace(html)) return html;

            // Ensure proper DOCTYPE for IE
            if (!html.Trim().StartsWith("<!DOCTYPE", StringComparison.OrdinalIgnoreCase))
            {
                // The check trims leading whitespace and ignores case, so "  <!doctype html>"
                // counts as present and nothing is added.
                html = "<!DOCTYPE html>\n" + html;
            }

            // Add IE-compatible head elements
            string headOptimization = @"
    <meta http-equiv='X-UA-Compatible' content='IE=edge,chrome=1'>
    <meta name='viewport' content='width=device-width, initial-scale=1.0'>";

            // Insert optimization after existing head tag or create new head
            if (html.Contains("<head>"))
            {
                // String.Replace changes every literal <head>, so the two meta tags follow each
                // occurrence.
                html = html.Replace("<head>", "<head>" + headOptimization);
            }
            else if (html.Contains("<head"))
            {
                // Reached only when the head tag carries attributes or other text after "<head".
                // The case-insensitive regex takes the first such tag, and the replace then
                // inserts the meta tags after every identical copy of it.
                var headMatch = Regex.Match(html, @"<head[^>]*>", RegexOptions.IgnoreCase);
                if (headMatch.Success)
                {
                    html = html.Replace(headMatch.Value, headMatch.Value + headOptimization);
                }
            }

            // Optimize CSS for IE compatibility
            html = OptimizeCssForIE(html);

            // Add fallback styles for modern CSS
            string fallbackCss = @"
    <style>
        /* CSS Reset für bessere Browser-Kompatibilität */
        * { 
            -webkit-box-sizing: border-box; 
            -moz-box-sizing: border-box; 
            box-sizing: border-box; 
        }
        
        /* WebBrowser Optimierungen */
        body { 
            -ms-text-size-adjust: 100%; 
            -webkit-text-size-adjust: 100%; 
        }
        
        /* Fallbacks für moderne CSS */
        .flex-container {
            display: -webkit-box;
            display: -webkit-flex;
            display: -ms-flexbox;
            display: flex;
        }
        
        .flex-center {
            -webkit-box-align: center;
            -webkit-align-items: center;
            -ms-flex-align: center;
            align-items: center;
            -webkit-box-pack: center;
            -webkit-justify-content: center;
            -ms-flex-pack: center;
            justify-content: center;
        }
    </style>";

            // Insert fallback CSS
            if (html.Contains("<style>"))
            {
                // Strips the fallback rules of their own style tags and injects them at the top of
                // every bare <style> block; a style tag with attributes does not match. A document
                // with no bare style block gets the full block just before </head>, and one with
                // neither gets no fallback CSS.
                html = html.Replace("<style>", "<style>" + fallbackCss.Replace("<style>", "").Replace("</style>", ""));
            }
            else if (html.Contains("</head>"))
            {
                html = html.Replace("</head>", fallbackCss + "\n</head>");
            }

            return html;
        }

        /// <summary>
        /// Rewrites CSS text anywhere in the document with regular expressions, each applied to the
        /// previous one's output. For example, display:flex becomes four display values ending in
        /// display: flex, and display: grid becomes display: table. width: calc(100% - 20px)
        /// becomes width: 100%, and any var(--name) becomes #007BFF whatever the property.
        /// border-radius: 8px gains -webkit- and -moz- copies, with the value taken up to the next
        /// semicolon. The font-stack replace matches only that exact literal.
        /// </summary>
        private string OptimizeCssForIE(string html)
        {
            // Convert modern CSS to IE-compatible versions

            // CSS Grid fallbacks
            html = Regex.Replace(html, @"display:\s*grid", "display: table", RegexOptions.IgnoreCase);

            // Flexbox fallbacks
            html = Regex.Replace(html, @"display:\s*flex", "display: -webkit-box; display: -webkit-flex; display: -ms-flexbox; display: flex", RegexOptions.IgnoreCase);

            // CSS Variables fallbacks
            html = Regex.Replace(html, @"var\(--[^)]+\)", "#007BFF", RegexOptions.IgnoreCase);

            // Calc() fallbacks
            html = Regex.Replace(html, @"calc\([^)]+\)", "100%", RegexOptions.IgnoreCase);

            // Font stack fallbacks
            html = html.Replace("-apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto", "'Segoe UI', Tahoma, Arial");

            // Border-radius fallbacks
            html = Regex.Replace(html, @"border-radius:\s*([^;]+)", "-webkit-border-radius: $1; -moz-border-radius: $1; border-radius: $1", RegexOptions.IgnoreCase);

            // Box-shadow fallbacks  
            html = Regex.Replace(html, @"box-shadow:\s*([^;]+)", "-webkit-box-shadow: $1; -moz-box-shadow: $1; box-shadow: $1", RegexOptions.IgnoreCase);

            // Transform fallbacks
            html = Regex.Replace(html, @"transform:\s*([^;]+)", "-webkit-transform: $1; -moz-transform: $1; -ms-transform: $1; transform: $1", RegexOptions.IgnoreCase);

            // Transition fallbacks
            html = Regex.Replace(html, @"transition:\s*([^;]+)", "-webkit-transition: $1; -moz-transition: $1; -o-transition: $1; transition: $1", RegexOptions.IgnoreCase);

            return html;
        }

        /// <summary>
        /// Declared async void so it can be wired to Click and also be called by
        /// Btn_OptimizeHtml_Click, so every error must be caught here. An empty prompt is rejected
        /// with both a status line and a message box before any request is made.
        /// </summary>
        private async void Btn_GenerateHtml_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_Prompt.Text))
            {
                ShowStatusMessage("Please enter a description of the desired HTML.", true);
                MessageBox.Show("Please enter a description of the desired HTML.", "Prompt Required",
                              MessageBoxButton.OK, MessageBoxImage.Warning);
                txt_Prompt.Focus();
                return;
            }

            try
            {
                ShowProgress(true, "AI is generating your HTML...");
                // Both AI buttons stay disabled for the whole request so a second request cannot
                // overlap the first; the finally block re-enables them after success and failure
                // alike.
                btn_GenerateHtml.IsEnabled = false;
                btn_OptimizeHtml.IsEnabled = false;

                // The prompt is built before the await, and that is when an Optimize click's flag
                // is read and cleared.
                string aiPrompt = BuildOptimizedPrompt();
                // CallChatGPT returns a ready template instead of throwing when the AI settings or
                // key are missing. Network, HTTP and JSON failures throw and land in the catch
                // below.
                string generatedHtml = await CallChatGPT(aiPrompt);

                // Clean up the response
                generatedHtml = CleanAIResponse(generatedHtml);

                // Assigning Text raises TextChanged, so the preview refreshes through the 800 ms
                // debounce.
                txt_HtmlEditor.Text = generatedHtml;
                ShowProgress(false, "HTML successfully generated!");
                // Clear status after delay
                await Task.Delay(4000);
                // The four-second wait is inside the try, so the finally that re-enables the
                // buttons runs only after it. The status is cleared only if it still shows the
                // success text, so a message written in the meantime is not wiped.
                if (txt_Status?.Text?.Contains("successfully") == true)
                {
                    txt_Status.Text = "";

                }
            }
            catch (Exception ex)
            {
                // ShowProgress also hides the progress bar, so a failure leaves no running
                // indicator.
                ShowProgress(false, "Error: " + ex.Message);
                MessageBox.Show("An error occurred: " + ex.Message, "Error",
                              MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                btn_GenerateHtml.IsEnabled = true;
                btn_OptimizeHtml.IsEnabled = true;
            }
        }

        /// <summary>
        /// Assembles the instruction text: a role line, the user's requirements verbatim, the
        /// current editor HTML in an html-fenced block when optimizing, then fixed output rules.
        /// The rule asking for plain HTML without markdown is backed up by CleanAIResponse, which
        /// still strips fences and leading prose.
        /// </summary>
        private string BuildOptimizedPrompt()
        {
            var promptBuilder = new StringBuilder();

            promptBuilder.AppendLine("You are an expert HTML developer. Generate clean, semantic HTML5 code based on the following requirements:");
            promptBuilder.AppendLine();
            promptBuilder.AppendLine($"Requirements: {txt_Prompt.Text}");
            promptBuilder.AppendLine();

            // Optimizing mode adds the code only when the editor is non-empty, and the flag is
            // cleared here, so it applies to exactly one request.
            if (_isOptimizingMode && !string.IsNullOrWhiteSpace(txt_HtmlEditor.Text))
            {
                promptBuilder.AppendLine("Please optimize and improve the following existing HTML:");
                promptBuilder.AppendLine("```html");
                promptBuilder.AppendLine(txt_HtmlEditor.Text);
                promptBuilder.AppendLine("```");
                promptBuilder.AppendLine();
                _isOptimizingMode = false;
            }

            // These fixed rules close every prompt, in normal and optimizing mode alike.
            promptBuilder.AppendLine("IMPORTANT INSTRUCTIONS:");
            promptBuilder.AppendLine("- Return ONLY the HTML code, no explanations or markdown");
            promptBuilder.AppendLine("- Use semantic HTML5 elements (header, nav, main, section, article, aside, footer)");
            promptBuilder.AppendLine("- Include proper DOCTYPE, html, head, and body structure");
            promptBuilder.AppendLine("- Add inline CSS for styling (no external stylesheets)");
            promptBuilder.AppendLine("- Ensure responsive design with meta viewport tag");
            promptBuilder.AppendLine("- Use meaningful alt attributes for images");
            promptBuilder.AppendLine("- Include proper accessibility attributes (aria-labels, roles)");
            promptBuilder.AppendLine("- Format the code with proper indentation");
            promptBuilder.AppendLine("- Use modern CSS (flexbox, grid) for layouts");

            return promptBuilder.ToString();
        }

        /// <summary>
        /// Normalises a model reply into a full document. A reply of an intro sentence, an html
        /// fence, a document and a closing fence loses both fence lines and the sentence, and
        /// starts at the DOCTYPE. A bare &lt;p&gt;Hi&lt;/p&gt; has no DOCTYPE or html tag, so it is
        /// wrapped in the skeleton's body. An empty or whitespace reply yields the basic template
        /// with a retry message.
        /// </summary>
        private string CleanAIResponse(string response)
        {
            if (string.IsNullOrWhiteSpace(response))
                return GetBasicHtmlTemplate("No content generated. Please try again.");

            // Remove markdown code blocks
            response = Regex.Replace(response, @"```html\s*", "", RegexOptions.IgnoreCase);
            // The previous pattern removed opening html fences; this one removes fences at the end
            // of a line, and the next removes any line starting with a fence, such as a bare fence
            // or one naming another language.
            response = Regex.Replace(response, @"```\s*$", "", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            response = Regex.Replace(response, @"^```.*$", "", RegexOptions.Multiline);

            // Remove explanatory text before/after HTML
            var lines = response.Split('\n');
            // Keeps the lines from the first one whose trimmed text starts with <!DOCTYPE or
            // <html, ignoring case, through to the end. Prose before that line is dropped, while
            // text after the closing tag is kept.
            var htmlLines = new List<string>();
            bool foundHtml = false;

            foreach (var line in lines)
            {
                if (line.Trim().StartsWith("<!DOCTYPE", StringComparison.OrdinalIgnoreCase) ||
                    line.Trim().StartsWith("<html", StringComparison.OrdinalIgnoreCase))
                {
                    foundHtml = true;
                }

                if (foundHtml)
                {
                    htmlLines.Add(line);
                }
            }

            // If no line opens a document, the whole reply is kept, trimmed, and the check below
            // decides whether to wrap it.
            if (htmlLines.Count > 0)
            {
                // Lines are rejoined with newlines and the result trimmed, so blank lines left at
                // either end by fence removal disappear.
                response = string.Join("\n", htmlLines).Trim();
            }
            else
            {
                response = response.Trim();
            }

            // Ensure proper HTML structure
            if (!response.ToLower().Contains("<!doctype") && !response.ToLower().Contains("<html"))
            {
                // Fragments are wrapped verbatim in a minimal skeleton with a UTF-8 charset, a
                // viewport meta tag and a base body style. The check is case-insensitive and looks
                // anywhere in the text, not only at the start.
                response = $@"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""UTF-8"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <title>Generated Content</title>
    <style>
        body {{ font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; margin: 20px; line-height: 1.6; }}
    </style>
</head>
<body>
{response}
</body>
</html>";
            }

            return response;
        }

        /// <summary>
        /// Posts the prompt as a single user message and returns the first choice's message
        /// content. The configuration comes from the common settings' AIConfiguration string, which
        /// is passed through EncryptionHelper.DecryptTokenInJson and parsed as JSON with apiKey,
        /// baseUrl and model keys. Absent baseUrl or model keys fall back to the defaults below.
        /// </summary>
        private async Task<string> CallChatGPT(string prompt)
        {
            var settings = Settings.GetCommonSettings();
            string decryptedJson = settings?.AIConfiguration;
            // Missing configuration does not throw. The returned template carries the message,
            // CleanAIResponse keeps it unchanged because its first line is a DOCTYPE, and it
            // appears in the editor.
            if (string.IsNullOrWhiteSpace(decryptedJson))
                return GetBasicHtmlTemplate("AI not configured. Please configure AI settings first.");

            // JObject.Parse throws on text that is not a JSON object, and that exception reaches
            // the caller's catch.
            JObject json = JObject.Parse(EncryptionHelper.DecryptTokenInJson(decryptedJson));
            string apiKey = json["apiKey"]?.ToString();
            string baseUrl = json["baseUrl"]?.ToString() ?? "https://api.openai.com/v1/chat/completions";
            // This default model is used when the configuration has no model key.
            string model = json["model"]?.ToString() ?? "gpt-4o-mini";

            if (string.IsNullOrWhiteSpace(apiKey))
                return GetBasicHtmlTemplate("Missing API Key. Please add your OpenAI API key to the AI configuration.");

            // Json.NET serialises this to an object with model, a messages array holding one user
            // entry, max_tokens 4000 and temperature 0.3. max_tokens caps how many tokens the
            // service may generate, which bounds the reply length.
            var requestBody = new
            {
                model = model,
                messages = new[] { new { role = "user", content = prompt } },
                max_tokens = 4000,
                temperature = 0.3
            };

            string jsonBody = JsonConvert.SerializeObject(requestBody);

            var request = (HttpWebRequest)WebRequest.Create(baseUrl);
            request.Method = "POST";
            request.ContentType = "application/json";
            // The key is sent as a Bearer token in the Authorization header.
            request.Headers.Add("Authorization", "Bearer " + apiKey);
            request.Timeout = 60000;

            // The writer is disposed before GetResponseAsync is called, which closes the request
            // stream, so the full body is written before the response is requested.
            using (var writer = new StreamWriter(await request.GetRequestStreamAsync()))
            {
                await writer.WriteAsync(jsonBody);
            }

            // GetResponseAsync throws a WebException for non-success status codes, so error
            // replies never reach the parsing below.
            using (var response = (HttpWebResponse)await request.GetResponseAsync())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string resultString = await reader.ReadToEndAsync();
                JObject result = JObject.Parse(resultString);
                // Indexes choices[0].message.content directly; a reply of another shape throws
                // here and is reported by the caller.
                return result["choices"][0]["message"]["content"].ToString();
            }
        }

        /// <summary>
        /// Writes the status text and shows an indeterminate bar while show is true; unlike
        /// ShowStatusMessage, it leaves the text colour unchanged.
        /// </summary>
        private void ShowProgress(bool show, string message = "")
        {
            txt_Status.Text = message;
            progressBar.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            progressBar.IsIndeterminate = show;
        }

        /// <summary>
        /// Colours the status by kind: red for errors, green for any other message containing
        /// "successfully", and amber otherwise.
        /// </summary>
        private void ShowStatusMessage(string message, bool isError = false)
        {
            if (txt_Status != null)
            {
                txt_Status.Text = message;
                if (isError)
                {
                    txt_Status.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFDC3545"));
                }
                else if (message.Contains("successfully"))
                {
                    txt_Status.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF28A745"));
                }
                else
                {
                    // Default color for other messages (warnings)
                    txt_Status.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFC107"));
                }
            }
        }

        /// <summary>
        /// Opens the Quick Binding popup only when the resolved activity has at least one dropdown
        /// value. Any exception, from the check or the popup, is shown in the status line, and the
        /// handler then falls back to inserting the placeholder.
        /// </summary>
        private void Btn_insertQB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_ralvidorBase != null && _ralvidorBase.DropdownValues != null &&
                    _ralvidorBase.DropdownValues.Any())
                {
                        ShowQuickBindingDialog();
                }
                else
                {
                    InsertBasicUsingSyntax();
                }
            }
            catch (Exception ex)
            {
                ShowStatusMessage("Error with Quick Binding: " + ex.Message, true);
                InsertBasicUsingSyntax();
            }
        }

        private void ShowQuickBindingDialog()
        {
            // The popup receives the editor itself and the model item; Owner ties it to this
            // window, and ShowDialog blocks until it closes.
            var popup = new QuickBindingPopup(_ralvidorBase.DropdownValues, txt_HtmlEditor, _activityModelItem)
            {
                Owner = this
            };

            
            popup.ShowDialog();
        }

        /// <summary>
        /// Inserts the placeholder at the caret and moves the caret past it: with the caret at 10,
        /// the 21-character text goes in and the caret ends at 31. Replacing Text raises
        /// TextChanged, so the preview updates through the debounce.
        /// </summary>
        private void InsertBasicUsingSyntax()
        {
            string usingText = "${Using:VariableName}";
            if (!string.IsNullOrEmpty(usingText) && txt_HtmlEditor != null)
            {
                int caretPosition = txt_HtmlEditor.CaretIndex;
                txt_HtmlEditor.Text = txt_HtmlEditor.Text.Insert(caretPosition, usingText);
                txt_HtmlEditor.CaretIndex = caretPosition + usingText.Length;
                txt_HtmlEditor.Focus();
                UpdateLineNumber();
            }
        }

        /// <summary>
        /// Setting DialogResult closes a window shown with ShowDialog; the caller then reads
        /// HtmlContent, which returns the current editor text.
        /// </summary>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a false result.
            DialogResult = false;
        }

        /// <summary>
        /// Requires non-empty editor text, then sets _isOptimizingMode and runs the generate
        /// handler directly, so the same prompt check, progress display and error handling apply;
        /// the prompt field must also be filled in.
        /// </summary>
        private void Btn_OptimizeHtml_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_HtmlEditor?.Text))
            {
                MessageBox.Show("Please enter some HTML code first.", "No HTML Content",
                              MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            _isOptimizingMode = true;
            Btn_GenerateHtml_Click(sender, e);
        }

        private void Btn_UpdatePreview_Click(object sender, RoutedEventArgs e)
        {
            UpdatePreview();
        }

        // Text formatting methods
        private void Btn_Bold_Click(object sender, RoutedEventArgs e)
        {
            InsertHtmlTag("strong");
        }

        private void Btn_Italic_Click(object sender, RoutedEventArgs e)
        {
            InsertHtmlTag("em");
        }

        private void Btn_Underline_Click(object sender, RoutedEventArgs e)
        {
            InsertHtmlTag("u");
        }

        /// <summary>
        /// With a selection, replaces it with the selection wrapped in the tag. Without one,
        /// inserts an empty pair and puts the caret between the tags. For strong at index 5,
        /// &lt;strong&gt;&lt;/strong&gt; goes in and the caret moves to 5 + 6 + 2 = 13, just after
        /// &lt;strong&gt;.
        /// </summary>
        private void InsertHtmlTag(string tag)
        {
            if (txt_HtmlEditor == null) return;

            int selectionStart = txt_HtmlEditor.SelectionStart;
            if (txt_HtmlEditor.SelectionLength > 0)
            {
                string selectedText = txt_HtmlEditor.SelectedText;
                string wrappedText = $"<{tag}>{selectedText}</{tag}>";
                txt_HtmlEditor.SelectedText = wrappedText;
            }
            else
            {
                string newTag = $"<{tag}></{tag}>";
                txt_HtmlEditor.Text = txt_HtmlEditor.Text.Insert(selectionStart, newTag);
                txt_HtmlEditor.SelectionStart = selectionStart + tag.Length + 2;
            }
            txt_HtmlEditor.Focus();
        }

        /// <summary>
        /// Follows the same pattern as InsertHtmlTag with a styled span. With no selection, the
        /// caret goes to the end of the new text minus 7, the length of &lt;/span&gt;, so typing
        /// lands inside the span.
        /// </summary>
        private void InsertStyleTag(string style)
        {
            if (txt_HtmlEditor == null) return;

            int selectionStart = txt_HtmlEditor.SelectionStart;
            if (txt_HtmlEditor.SelectionLength > 0)
            {
                string selectedText = txt_HtmlEditor.SelectedText;
                string wrappedText = $"<span style=\"{style}\">{selectedText}</span>";
                txt_HtmlEditor.SelectedText = wrappedText;
            }
            else
            {
                string newTag = $"<span style=\"{style}\"></span>";
                txt_HtmlEditor.Text = txt_HtmlEditor.Text.Insert(selectionStart, newTag);
                txt_HtmlEditor.SelectionStart = selectionStart + newTag.Length - 7;
            }
            txt_HtmlEditor.Focus();
        }

        /// <summary>
        /// Both fields must parse as positive integers, and the row count includes the header row.
        /// Three rows and two columns give a header with Header 1 and Header 2 plus two body rows
        /// of two cells; one row gives a header with an empty tbody. Each cell carries inline
        /// borders and padding, so the table looks the same without a stylesheet.
        /// </summary>
        private void Btn_InsertTable_Click(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(txt_Rows.Text, out int rows) && int.TryParse(txt_Columns.Text, out int columns) &&
                rows > 0 && columns > 0)
            {
                var tableHtml = new StringBuilder();
                tableHtml.AppendLine("<table style=\"border-collapse: collapse; width: 100%; border: 1px solid #ddd;\">");
                tableHtml.AppendLine("  <thead>");
                tableHtml.AppendLine("    <tr style=\"background-color: #f8f9fa;\">");

                for (int c = 0; c < columns; c++)
                {
                    tableHtml.AppendLine($"      <th style=\"padding: 12px; border: 1px solid #ddd; text-align: left; font-weight: bold;\">Header {c + 1}</th>");
                }
                tableHtml.AppendLine("    </tr>");
                tableHtml.AppendLine("  </thead>");
                tableHtml.AppendLine("  <tbody>");

                for (int r = 0; r < rows - 1; r++) // -1 because header row already added
                {
                    tableHtml.AppendLine("    <tr>");
                    for (int c = 0; c < columns; c++)
                    {
                        tableHtml.AppendLine($"      <td style=\"padding: 12px; border: 1px solid #ddd;\">Cell content</td>");
                    }
                    tableHtml.AppendLine("    </tr>");
                }

                tableHtml.AppendLine("  </tbody>");
                tableHtml.AppendLine("</table>");

                InsertTextAtCursor(tableHtml.ToString());
            }
            else
            {
                MessageBox.Show("Please enter valid numbers for rows and columns (greater than 0).",
                              "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Inserts at SelectionStart without replacing any selected text and puts the caret after
        /// the insertion; reassigning Text triggers the debounced preview.
        /// </summary>
        private void InsertTextAtCursor(string text)
        {
            if (txt_HtmlEditor == null) return;

            int selectionStart = txt_HtmlEditor.SelectionStart;
            txt_HtmlEditor.Text = txt_HtmlEditor.Text.Insert(selectionStart, text);
            txt_HtmlEditor.SelectionStart = selectionStart + text.Length;
            txt_HtmlEditor.Focus();
        }

        // Template methods
        private void Btn_BasicTemplate_Click(object sender, RoutedEventArgs e)
        {
            // Template buttons replace the entire editor content without confirmation, while Clear
            // asks first.
            txt_HtmlEditor.Text = GetBasicHtmlTemplate();
        }

        private void Btn_FormTemplate_Click(object sender, RoutedEventArgs e)
        {
            txt_HtmlEditor.Text = GetFormTemplate();
        }

        private void Btn_TableTemplate_Click(object sender, RoutedEventArgs e)
        {
            txt_HtmlEditor.Text = GetTableTemplate();
        }

        private void Btn_ClearEditor_Click(object sender, RoutedEventArgs e)
        {
            // Clear() raises TextChanged, but the emptied editor leaves the last preview page
            // showing because UpdatePreview ignores empty text.
            if (MessageBox.Show("Are you sure you want to clear all content?", "Clear Editor",
                               MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                txt_HtmlEditor.Clear();
            }
        }

        private void Btn_Undo_Click(object sender, RoutedEventArgs e)
        {
            // Undo, Redo, Copy and Paste delegate to the TextBox's built-in commands and do
            // nothing if the editor is missing.
            txt_HtmlEditor?.Undo();
        }

        private void Btn_Redo_Click(object sender, RoutedEventArgs e)
        {
            txt_HtmlEditor?.Redo();
        }

        private void Btn_Copy_Click(object sender, RoutedEventArgs e)
        {
            txt_HtmlEditor?.Copy();
        }

        private void Btn_Paste_Click(object sender, RoutedEventArgs e)
        {
            txt_HtmlEditor?.Paste();
        }

        // Enhanced Template generators with better visual design
        private string GetBasicHtmlTemplate(string content = null)
        {
            // An interpolated verbatim string, so its CSS braces are doubled. The content argument
            // goes unchanged into the first paragraph, and null gives the default sentence. It
            // serves as the initial editor text and as the message documents that CleanAIResponse
            // and CallChatGPT return instead of generated HTML.
            return $@"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""UTF-8"">
    <meta http-equiv=""X-UA-Compatible"" content=""IE=edge,chrome=1"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <title>Modern HTML Document</title>
    <style>
        /* CSS Reset und WebBrowser Optimierungen */
        * {{
            -webkit-box-sizing: border-box;
            -moz-box-sizing: border-box;
            box-sizing: border-box;
            margin: 0;
            padding: 0;
        }}
        
        body {{
            font-family: 'Segoe UI', Tahoma, Arial, sans-serif;
            line-height: 1.6;
            color: #333;
            background-color: #f8f9fa;
            padding: 20px;
            -ms-text-size-adjust: 100%;
            -webkit-text-size-adjust: 100%;
        }}
        
        .container {{
            max-width: 1200px;
            margin: 0 auto;
            background: white;
            padding: 40px;
            /* Border-radius mit Prefixes */
            -webkit-border-radius: 12px;
            -moz-border-radius: 12px;
            border-radius: 12px;
            /* Box-shadow mit Prefixes */
            -webkit-box-shadow: 0 4px 20px rgba(0,0,0,0.1);
            -moz-box-shadow: 0 4px 20px rgba(0,0,0,0.1);
            box-shadow: 0 4px 20px rgba(0,0,0,0.1);
        }}
        
        h1 {{
            color: #2d3142;
            margin-bottom: 20px;
            font-size: 2.5em; /* em statt rem für IE */
            font-weight: 700;
        }}
        
        p {{
            margin-bottom: 16px;
            font-size: 1.1em; /* em statt rem für IE */
        }}
        
        /* Media Queries für Responsive Design */
        @media screen and (max-width: 768px) {{
            .container {{ 
                padding: 20px; 
            }}
            h1 {{ 
                font-size: 2em; 
            }}
        }}
        
        /* IE-spezifische Fixes */
        .ie-flex {{
            display: -webkit-box;
            display: -webkit-flex;
            display: -ms-flexbox;
            display: flex;
        }}
    </style>
</head>
<body>
    <div class=""container"">
        <header>
            <h1>Welcome to Your Modern Website</h1>
        </header>
        <main>
            <p>{content ?? "Your content goes here. This is a modern, responsive HTML template with clean styling and semantic structure."}</p>
            <p>Add your content, images, and interactive elements to create an engaging web experience.</p>
        </main>
    </div>
</body>
</html>";
        }

        private string GetFormTemplate()
        {
            // A plain verbatim string, not interpolated, so its CSS braces are single. The markup
            // already carries prefixed flexbox, gradient, transition and transform rules, and the
            // form posts to #.
            return @"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""UTF-8"">
    <meta http-equiv=""X-UA-Compatible"" content=""IE=edge,chrome=1"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <title>Modern Contact Form</title>
    <style>
        * { 
            -webkit-box-sizing: border-box; 
            -moz-box-sizing: border-box; 
            box-sizing: border-box; 
            margin: 0; 
            padding: 0; 
        }
        
        body {
            font-family: 'Segoe UI', Tahoma, Arial, sans-serif;
            /* Gradient mit Prefixes und Fallback */
            background: #667eea; /* Fallback */
            background: -webkit-linear-gradient(135deg, #667eea 0%, #764ba2 100%);
            background: -moz-linear-gradient(135deg, #667eea 0%, #764ba2 100%);
            background: -o-linear-gradient(135deg, #667eea 0%, #764ba2 100%);
            background: linear-gradient(135deg, #667eea 0%, #764ba2 100%);
            min-height: 100vh;
            padding: 20px;
            /* Flexbox mit Prefixes */
            display: -webkit-box;
            display: -webkit-flex;
            display: -ms-flexbox;
            display: flex;
            -webkit-box-align: center;
            -webkit-align-items: center;
            -ms-flex-align: center;
            align-items: center;
            -webkit-box-pack: center;
            -webkit-justify-content: center;
            -ms-flex-pack: center;
            justify-content: center;
        }
        
        .form-container {
            background: white;
            padding: 40px;
            -webkit-border-radius: 16px;
            -moz-border-radius: 16px;
            border-radius: 16px;
            -webkit-box-shadow: 0 20px 40px rgba(0,0,0,0.1);
            -moz-box-shadow: 0 20px 40px rgba(0,0,0,0.1);
            box-shadow: 0 20px 40px rgba(0,0,0,0.1);
            width: 100%;
            max-width: 500px;
        }
        
        h1 {
            color: #2d3142;
            margin-bottom: 30px;
            text-align: center;
            font-size: 2em;
        }
        
        .form-group {
            margin-bottom: 20px;
        }
        
        label {
            display: block;
            margin-bottom: 8px;
            font-weight: 600;
            color: #4a5568;
        }
        
        input, textarea, select {
            width: 100%;
            padding: 12px 16px;
            border: 2px solid #e2e8f0;
            -webkit-border-radius: 8px;
            -moz-border-radius: 8px;
            border-radius: 8px;
            font-size: 16px;
            /* Transition mit Prefixes */
            -webkit-transition: all 0.3s ease;
            -moz-transition: all 0.3s ease;
            -o-transition: all 0.3s ease;
            transition: all 0.3s ease;
        }
        
        input:focus, textarea:focus, select:focus {
            outline: none;
            border-color: #667eea;
            -webkit-box-shadow: 0 0 0 3px rgba(102, 126, 234, 0.1);
            -moz-box-shadow: 0 0 0 3px rgba(102, 126, 234, 0.1);
            box-shadow: 0 0 0 3px rgba(102, 126, 234, 0.1);
        }
        
        textarea { 
            resize: vertical; 
            min-height: 120px; 
        }
        
        .btn {
            /* Gradient mit Prefixes und Fallback */
            background: #667eea; /* Fallback */
            background: -webkit-linear-gradient(45deg, #667eea, #764ba2);
            background: -moz-linear-gradient(45deg, #667eea, #764ba2);
            background: -o-linear-gradient(45deg, #667eea, #764ba2);
            background: linear-gradient(45deg, #667eea, #764ba2);
            color: white;
            padding: 14px 32px;
            border: none;
            -webkit-border-radius: 8px;
            -moz-border-radius: 8px;
            border-radius: 8px;
            font-size: 16px;
            font-weight: 600;
            cursor: pointer;
            -webkit-transition: all 0.2s ease;
            -moz-transition: all 0.2s ease;
            -o-transition: all 0.2s ease;
            transition: all 0.2s ease;
            width: 100%;
        }
        
        .btn:hover {
            -webkit-transform: translateY(-2px);
            -moz-transform: translateY(-2px);
            -ms-transform: translateY(-2px);
            transform: translateY(-2px);
            -webkit-box-shadow: 0 10px 20px rgba(102, 126, 234, 0.3);
            -moz-box-shadow: 0 10px 20px rgba(102, 126, 234, 0.3);
            box-shadow: 0 10px 20px rgba(102, 126, 234, 0.3);
        }
        
        @media screen and (max-width: 576px) {
            .form-container { 
                padding: 24px; 
            }
            h1 { 
                font-size: 1.5em; 
            }
        }
    </style>
</head>
<body>
    <form class=""form-container"" method=""POST"" action=""#"">
        <h1>Contact Us</h1>
        
        <div class=""form-group"">
            <label for=""name"">Full Name *</label>
            <input type=""text"" id=""name"" name=""name"" required placeholder=""Enter your full name"">
        </div>
        
        <div class=""form-group"">
            <label for=""email"">Email Address *</label>
            <input type=""email"" id=""email"" name=""email"" required placeholder=""your.email@example.com"">
        </div>
        
        <div class=""form-group"">
            <label for=""subject"">Subject</label>
            <select id=""subject"" name=""subject"">
                <option value="""">Select a subject</option>
                <option value=""general"">General Inquiry</option>
                <option value=""support"">Technical Support</option>
                <option value=""feedback"">Feedback</option>
                <option value=""other"">Other</option>
            </select>
        </div>
        
        <div class=""form-group"">
            <label for=""message"">Message *</label>
            <textarea id=""message"" name=""message"" required placeholder=""Please describe how we can help you...""></textarea>
        </div>
        
        <button type=""submit"" class=""btn"">Send Message</button>
    </form>
</body>
</html>";
        }

        private string GetTableTemplate()
        {
            // Uses unprefixed rules and the font stack that OptimizeCssForIE matches, so the
            // preview shows a rewritten copy: its border-radius and box-shadow rules gain prefixed
            // forms, and its font stack is replaced.
            return @"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""UTF-8"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <title>Modern Data Table</title>
    <style>
        * { box-sizing: border-box; margin: 0; padding: 0; }
        
        body {
            font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif;
            background-color: #f8f9fa;
            padding: 20px;
            line-height: 1.6;
        }
        
        .container {
            max-width: 1200px;
            margin: 0 auto;
            background: white;
            border-radius: 12px;
            overflow: hidden;
            box-shadow: 0 4px 20px rgba(0,0,0,0.1);
        }
        
        .header {
            background: linear-gradient(45deg, #667eea, #764ba2);
            color: white;
            padding: 30px;
            text-align: center;
        }
        
        h1 {
            font-size: 2.5rem;
            font-weight: 700;
            margin-bottom: 10px;
        }
        
        .subtitle {
            font-size: 1.1rem;
            opacity: 0.9;
        }
        
        .table-wrapper {
            padding: 30px;
            overflow-x: auto;
        }
        
        table {
            width: 100%;
            border-collapse: collapse;
            font-size: 14px;
        }
        
        th, td {
            padding: 16px;
            text-align: left;
            border-bottom: 1px solid #e2e8f0;
        }
        
        th {
            background-color: #f8f9fa;
            font-weight: 600;
            color: #2d3748;
            text-transform: uppercase;
            font-size: 12px;
            letter-spacing: 0.5px;
        }
        
        tbody tr {
            transition: background-color 0.2s ease;
        }
        
        tbody tr:hover {
            background-color: #f7fafc;
        }
        
        .status {
            padding: 4px 12px;
            border-radius: 20px;
            font-size: 12px;
            font-weight: 600;
            text-transform: uppercase;
        }
        
        .status.active {
            background-color: #c6f6d5;
            color: #22543d;
        }
        
        .status.inactive {
            background-color: #fed7d7;
            color: #742a2a;
        }
        
        .status.pending {
            background-color: #feebc8;
            color: #7c2d12;
        }
        
        @media (max-width: 768px) {
            .header { padding: 20px; }
            h1 { font-size: 2rem; }
            .table-wrapper { padding: 20px; }
            th, td { padding: 12px 8px; }
        }
    </style>
</head>
<body>
    <div class=""container"">
        <div class=""header"">
            <h1>Employee Directory</h1>
            <p class=""subtitle"">Managing team information with style</p>
        </div>
        
        <div class=""table-wrapper"">
            <table>
                <thead>
                    <tr>
                        <th>Name</th>
                        <th>Position</th>
                        <th>Department</th>
                        <th>Email</th>
                        <th>Status</th>
                        <th>Start Date</th>
                    </tr>
                </thead>
                <tbody>
                    <tr>
                        <td><strong>John Doe</strong></td>
                        <td>Senior Developer</td>
                        <td>Engineering</td>
                        <td>john.doe@company.com</td>
                        <td><span class=""status active"">Active</span></td>
                        <td>Jan 15, 2022</td>
                    </tr>
                    <tr>
                        <td><strong>Jane Smith</strong></td>
                        <td>Product Manager</td>
                        <td>Product</td>
                        <td>jane.smith@company.com</td>
                        <td><span class=""status active"">Active</span></td>
                        <td>Mar 22, 2021</td>
                    </tr>
                    <tr>
                        <td><strong>Mike Johnson</strong></td>
                        <td>UX Designer</td>
                        <td>Design</td>
                        <td>mike.johnson@company.com</td>
                        <td><span class=""status pending"">On Leave</span></td>
                        <td>Aug 10, 2022</td>
                    </tr>
                    <tr>
                        <td><strong>Sarah Wilson</strong></td>
                        <td>Data Analyst</td>
                        <td>Analytics</td>
                        <td>sarah.wilson@company.com</td>
                        <td><span class=""status active"">Active</span></td>
                        <td>Nov 5, 2021</td>
                    </tr>
                    <tr>
                        <td><strong>Bob Brown</strong></td>
                        <td>Marketing Specialist</td>
                        <td>Marketing</td>
                        <td>bob.brown@company.com</td>
                        <td><span class=""status inactive"">Inactive</span></td>
                        <td>Jun 18, 2020</td>
                    </tr>
                </tbody>
            </table>
        </div>
    </div>
</body>
</html>";

        }
    }
}
