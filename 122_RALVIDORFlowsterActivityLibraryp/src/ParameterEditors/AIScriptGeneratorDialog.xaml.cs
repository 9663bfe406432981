/*
 * A WPF dialog that drafts or reworks a PowerShell script by sending a prompt to a
 * chat-completions HTTP endpoint and placing the reply in an editor box. A Generate or Optimize
 * request, from the buttons or F5, goes through BuildPrompt, which joins the editable context
 * text, the request and, in optimize mode, the current script. CallChatGPT then posts it using
 * settings decrypted from the common configuration, and ExtractPowerShellCode pulls fenced code
 * out of the reply. Every edit of the editor refreshes a padded line-number column and runs a
 * heuristic check of brackets, quotes and a few PowerShell habits, which colours the editor border
 * and writes to the status line. The caller sets CommandValue before the window loads, shows the
 * dialog modally and reads the result through GetCommand after OK. Quick Binding either opens a
 * popup over the editor or inserts "$Using:" at the caret.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Text;
using System.Threading.Tasks;
using System.Activities.Presentation.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Diagnostics;
using RALVIDOR.Flowster.ActivityLibrary.psv7.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Settings = RALVIDOR.Flowster.ActivityLibrary.psv7.Classes.Settings;

namespace RALVIDOR.Flowster.ActivityLibrary.psv7.ParameterEditors
{
    /// <summary>
    /// Interaction logic for AIScriptGeneratorDialog.xaml
    /// </summary>
    public partial class AIScriptGeneratorDialog : Window
    {
        /// <summary>
        /// Decides what F5 runs and how BuildPrompt frames the request. Each click handler sets it
        /// just before its run, so F5 repeats whichever mode ran last, starting with generation.
        /// </summary>
        private bool _isOptimizingMode = false;
        /// <summary>
        /// Kept so the Quick Binding popup can be handed the same model item the dialog was opened
        /// with.
        /// </summary>
        private ModelItem _activityModelItem;
        private RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// Created lazily by StartLoadingAnimation and reused after that; each tick advances
        /// _loadingDots through the range 0 to 3.
        /// </summary>
        private DispatcherTimer _loadingTimer;
        private int _loadingDots = 0;
        private ScrollViewer _codeScrollViewer;
        private ScrollViewer _lineNumbersScrollViewer;
        /// <summary>
        /// Set while one scroll handler is moving the other viewer, so the two handlers don't keep
        /// driving each other.
        /// </summary>
        private bool _isUpdatingScroll = false;

        // Enhanced properties for syntax highlighting
        private DispatcherTimer _syntaxHighlightTimer;
        /// <summary>
        /// When false, typing still renumbers lines but no longer recolours the border or rewrites
        /// the status line. F6 flips it.
        /// </summary>
        private bool _isSyntaxHighlightingEnabled = true;
        /// <summary>
        /// Compared case-insensitively, so "ELSE" matches "else". Operators are stored without
        /// their leading dash and automatic variables with their dollar sign, so any lookup must
        /// use the same form.
        /// </summary>
        private readonly HashSet<string> _powerShellKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "if", "else", "elseif", "switch", "case", "default", "while", "for", "foreach", "do", "until",
            "function", "filter", "workflow", "class", "enum", "param", "begin", "process", "end",
            "try", "catch", "finally", "throw", "trap", "return", "break", "continue", "exit",
            "and", "or", "not", "band", "bor", "bxor", "bnot", "eq", "ne", "gt", "ge", "lt", "le",
            "like", "notlike", "match", "notmatch", "contains", "notcontains", "in", "notin",
            "replace", "split", "join", "f", "is", "isnot", "as", "shl", "shr", "$true", "$false",
            "$null", "$_", "$this", "$args", "$input", "$host", "$home", "$profile", "$pshome", "$pwd",
            "$lastexitcode", "$matches", "$myinvocation", "$error", "$foreach", "$switch"
        };

        /// <summary>
        /// Case-insensitive set of cmdlet names in Verb-Noun form, so "get-process" also matches.
        /// </summary>
        private readonly HashSet<string> _powerShellCmdlets = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Get-Process", "Get-Service", "Get-Item", "Get-ChildItem", "Set-Location", "Get-Location",
            "Write-Host", "Write-Output", "Write-Error", "Write-Warning", "Write-Verbose", "Write-Debug",
            "New-Object", "Select-Object", "Where-Object", "ForEach-Object", "Sort-Object", "Group-Object",
            "Measure-Object", "Compare-Object", "Tee-Object", "Out-File", "Out-String", "Out-GridView",
            "Import-Module", "Export-Module", "Get-Module", "Remove-Module", "Test-Path", "Join-Path",
            "Split-Path", "Resolve-Path", "Convert-Path", "Push-Location", "Pop-Location"
        };
        /// <summary>
        /// Script handed in by the caller. It is copied into the editor once when the window loads
        /// and is never updated from later edits, so the final text must be read through
        /// GetCommand.
        /// </summary>
        public string CommandValue
        {
            get { return _commandValue; }
            set { _commandValue = value; }
        }
        private string _commandValue = "";

        public string BaseUrl { get; set; }

        private string _currentLoadingMessage = "";

        /// <summary>
        /// The model item is optional. Without it, or when its current value is not a
        /// RALVIDORActivityBase, _ralvidorBase is null and Quick Binding falls back to inserting
        /// plain "$Using:".
        /// </summary>
        public AIScriptGeneratorDialog(ModelItem activityModelItem = null)
        {
            // Both fields stay null when no model item is passed, and later code checks
            // _ralvidorBase before using it.
            _activityModelItem = activityModelItem;
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            
            // InitializeComponent must run first, because the setup calls that follow touch the
            // named controls it creates.
            InitializeComponent();
            InitializeDefaultContext();
            SetupSyntaxHighlighting();
            SetupAccessibility();

            // Deferring to Loaded lets a caller assign CommandValue after construction and still
            // have it shown in the editor.
            Loaded += Window_Loaded;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetupScrollSynchronization();

            // Only set if _commandValue is not null/empty
            if (!string.IsNullOrEmpty(_commandValue))
            {
                if (txt_Command != null)
                {
                    // Assigning Text also fires TextChanged, so the number column and indicators
                    // are refreshed before the window first draws.
                    txt_Command.Text = _commandValue;
                    UpdateLineNumbers();
                    UpdateSyntaxIndicators();
                }
            }
            // Ensure focus starts on prompt field
            txt_Prompt?.Focus();
        }
        private void SetupSyntaxHighlighting()
        {
            if (txt_Command != null)
            {
                // Every edit of the script box, typed or assigned from code, goes through
                // Txt_Command_TextChanged.
                txt_Command.TextChanged += Txt_Command_TextChanged;

                // Setup font and care settings
                txt_Command.FontFamily = new FontFamily("Consolas, Courier New, monospace");
                // Keeps Tab inside the editor as an indent character instead of moving focus to
                // the next control.
                txt_Command.AcceptsTab = true;
            }
            
        }
        /// <summary>
        /// Links the vertical offsets of the code and line-number viewers in both directions. If
        /// either named viewer is missing, the link from that side is simply not made.
        /// </summary>
        private void SetupScrollSynchronization()
        {
            // Scrollviewer find
            _codeScrollViewer = this.FindName("CodeScrollViewer") as ScrollViewer;
            _lineNumbersScrollViewer = this.FindName("LineNumbersScrollViewer") as ScrollViewer;

            if (_codeScrollViewer != null)
            {
                _codeScrollViewer.ScrollChanged += CodeScrollViewer_ScrollChanged;
            }

            if (_lineNumbersScrollViewer != null)
            {
                _lineNumbersScrollViewer.ScrollChanged += LineNumbersScrollViewer_ScrollChanged;
            }
        }
        private void CodeScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Skips the event while the other handler is moving this viewer, or when there is no
            // partner to move.
            if (_isUpdatingScroll || _lineNumbersScrollViewer == null || sender != _codeScrollViewer)
                return;

            _isUpdatingScroll = true;
            try
            {
                // Only the vertical offset is mirrored; horizontal scrolling of the code leaves
                // the number column where it is.
                _lineNumbersScrollViewer.ScrollToVerticalOffset(e.VerticalOffset);
            }
            finally
            {
                // Resetting the flag in finally keeps the sync working even if a scroll call
                // throws; otherwise every later event would be ignored.
                _isUpdatingScroll = false;
            }
        }
        /// <summary>
        /// Mirror of the handler above: it moves the code viewer to the offset of the number
        /// column.
        /// </summary>
        private void LineNumbersScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (_isUpdatingScroll || _codeScrollViewer == null || sender != _lineNumbersScrollViewer)
                return;

            _isUpdatingScroll = true;
            try
            {
                _codeScrollViewer.ScrollToVerticalOffset(e.VerticalOffset);
            }
            finally
            {
                _isUpdatingScroll = false;
            }
        }
        private void UpdateLineNumbers()
        {
            var textBox = txt_Command;
            if (textBox == null || txt_LineNumbers == null) return;

            try
            {
                // Counts '\n' separators, so "a\nb\n" gives three lines and an empty box still
                // gives one. A '\r' from CRLF text stays on its line and adds no extra line.
                int lineCount = Math.Max(textBox.Text.Split('\n').Length, 1);

                //line numbers with perfect alignment
                var lineNumbers = new StringBuilder();
                for (int i = 1; i <= lineCount; i++)
                {
                    if (i > 1) lineNumbers.AppendLine();
                    // PadLeft(3) right-aligns numbers up to 999, so 7 becomes "  7" and 42 becomes
                    // " 42". Wider numbers are simply longer.
                    lineNumbers.Append(i.ToString().PadLeft(3, ' '));
                }

                txt_LineNumbers.Text = lineNumbers.ToString();

                //set equal font settings
                if (txt_LineNumbers.FontFamily != textBox.FontFamily)
                {
                    txt_LineNumbers.FontFamily = textBox.FontFamily;
                    txt_LineNumbers.FontSize = textBox.FontSize;
                }
            }
            catch (Exception)
            {
            }
        }
        private void InitializeDefaultContext()
        {
            if (txt_Context != null)
            {
                // Default instructions that BuildPrompt places ahead of every request. The
                // no-param rule here matches the param-block warning in
                // ValidateEnhancedPowerShellSyntax. Reset Context calls this method again and
                // overwrites any edits the user made to the text.
                txt_Context.Text = @"You are an expert in PowerShell development. Create efficient, well-commented PowerShell code based on the following guidelines:

1. Use meaningful variable names and PowerShell naming conventions
2. Implement appropriate error handling with try-catch blocks where necessary
3. Use Write-Output or return statements for results
4. Consider pipeline usage for better performance
5. Create only the PowerShell code without additional parameters or configuration
6. Return only the pure PowerShell code, without explanations or markdown formatting
7. Write a Summary comment at the top of the script with a hint about needed modules or prerequisites
   Example: #Requires -Module PSScriptAnalyzer
8. Use comments to explain complex logic or important decisions
9. Implement logging for error handling
10. Ensure to format the script for better readability
11. Adhere to best practices for security and performance
12. Ensure encryption of sensitive information

IMPORTANT: Parameters are passed through a separate method. Therefore, do NOT create parameter definitions or param() blocks in the script.";
            }
        }
        private void SetupAccessibility()
        {
            // TabIndex
            KeyDown += AIScriptGeneratorDialog_KeyDown;
            // Tab-Navigation definieren
            txt_Context.TabIndex = 1;
            txt_Prompt.TabIndex = 2;
            btn_GenerateScript.TabIndex = 3;
            btn_OptimizeScript.TabIndex = 4;
            btn_ResetContext.TabIndex = 5;
            btn_insertQB.TabIndex = 6;
            txt_Command.TabIndex = 7;
            uiBtnOK.TabIndex = 8;
            uiBtnCancel.TabIndex = 9;
        }
        private void AIScriptGeneratorDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // F1-Key
            if (e.Key == Key.F1)
            {
                ShowHelp();
                e.Handled = true;
            }
            //F5 Key
            else if (e.Key == Key.F5)
            {
                // Going through the click handlers keeps their mode assignment and status text.
                // After an Optimize run, F5 keeps optimizing until Generate is clicked.
                if (!_isOptimizingMode)
                    Btn_GenerateScript_Click(sender, e);
                else
                    Btn_OptimizeScript_Click(sender, e);
                e.Handled = true;
            }
            //F6 Keys
            else if (e.Key == Key.F6)
            {
                // The toggle only changes whether TextChanged validates. UpdateSyntaxIndicators is
                // called here either way, so the border reflects the current script at once.
                _isSyntaxHighlightingEnabled = !_isSyntaxHighlightingEnabled;
                UpdateSyntaxIndicators();
                ShowStatusMessage($"Syntax highlighting {(_isSyntaxHighlightingEnabled ? "enabled" : "disabled")}", false);
                e.Handled = true;
            }
        }
        private void ShowHelp()
        {
            MessageBox.Show(
                "AI PowerShell Script Generator - Help\r\n\r\n" +
                "Keyboard shortcuts:\r\n" +
                "- F1: Show this help\r\n" +
                "- F5: Generate/optimize script\r\n" +
                "- F6: Toggle syntax highlighting\r\n" +
                "- Ctrl+Enter: Generate script\r\n" +
                "- Alt+Q: Insert Quick Binding\r\n\r\n" +
                "Usage:\r\n" +
                "1. Enter prompt with description\r\n" +
                "2. Click 'Generate Script'\r\n" +
                "3. Refine with 'Optimize Script' if needed\r\n\r\n" +
                "For Quick Binding use '$Using:' to access workflow variables.\r\n\r\n" +
                "Color coding:\r\n" +
                "- Green border: Valid syntax\r\n" +
                "- Yellow border: Warning (unmatched brackets)\r\n" +
                "- Red border: Syntax errors\r\n" +
                "- Orange border: Empty script",
                "Help",
                MessageBoxButton.OK,
                MessageBoxImage.Information);
        }
        /// <summary>
        /// Runs on every keystroke, so the full validation below scans the whole script each time.
        /// </summary>
        private void Txt_Command_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateLineNumbers();

            if (_isSyntaxHighlightingEnabled)
            {
                UpdateSyntaxIndicators();
            }
        }
        private void UpdateSyntaxIndicators()
        {
            var textBox = txt_Command;
            if (textBox != null)
            {
                string code = textBox.Text;
                var validationResult = ValidateEnhancedPowerShellSyntax(code);

                // Update border color based on validation
                if (!string.IsNullOrWhiteSpace(code))
                {
                    // The level alone picks the border colour: Valid is green, Warning is yellow
                    // and Error is red.
                    switch (validationResult.Level)
                    {
                        case ValidationLevel.Valid:
                            textBox.BorderBrush = new SolidColorBrush(Color.FromRgb(40, 167, 69)); // Green
                            break;
                        case ValidationLevel.Warning:
                            textBox.BorderBrush = new SolidColorBrush(Color.FromRgb(255, 193, 7)); // Yellow
                            break;
                        case ValidationLevel.Error:
                            textBox.BorderBrush = new SolidColorBrush(Color.FromRgb(220, 53, 69)); // Red
                            break;
                    }

                    // Show validation message
                    if (!string.IsNullOrEmpty(validationResult.Message))
                    {
                        // Only Error-level messages are styled as errors. Warnings and notes take
                        // the normal styling, where any message containing "[OK]" turns green.
                        ShowStatusMessage(validationResult.Message, validationResult.Level == ValidationLevel.Error);
                    }
                }
                else
                {
                    textBox.BorderBrush = new SolidColorBrush(Color.FromRgb(255, 102, 0)); // Orange for empty
                }
            }
        }
        private ValidationResult ValidateEnhancedPowerShellSyntax(string code)
        {
            // An empty script is reported as Valid here. UpdateSyntaxIndicators handles the empty
            // case itself before it looks at the level.
            if (string.IsNullOrWhiteSpace(code))
            {
                return new ValidationResult { Level = ValidationLevel.Valid, Message = "Script is empty" };
            }

            var result = new ValidationResult { Level = ValidationLevel.Valid };
            var messages = new List<string>();

            try
            {
                // 1. Bracket matching validation
                var bracketResult = ValidateBrackets(code);
                // A bracket mismatch makes the result an Error and adds the first mismatch found
                // to the messages.
                if (!bracketResult.IsValid)
                {
                    result.Level = ValidationLevel.Error;
                    messages.Add(bracketResult.Message);
                }

                // 2. Quote matching validation
                string[] lines = code.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i].Trim();
                    int lineNumber = i + 1;

                    // Quotes are checked line by line, so a string that spans lines is reported on
                    // the lines where it opens and closes.
                    if (HasUnmatchedQuotes(line))
                    {
                        result.Level = ValidationLevel.Warning;
                        messages.Add($"Line {lineNumber}: Possible unmatched quotes");
                    }

                    // 3. PowerShell-specific checks
                    // Check for continuation line issues
                    if (line.EndsWith("\\") && !line.EndsWith("`"))
                    {
                        result.Level = ValidationLevel.Warning;
                        messages.Add($"Line {lineNumber}: Line continuation should use backtick (`) not backslash");
                    }

                    // Check for common issues
                    if (Regex.IsMatch(line, @"^\s*param\s*\(", RegexOptions.IgnoreCase))
                    {
                        result.Level = ValidationLevel.Warning;
                        messages.Add($"Line {lineNumber}: Param blocks should not be used - parameters are passed separately");
                    }
                }

                // 4. Count cmdlets for feedback
                int cmdletCount = Regex.Matches(code, @"\b[A-Z][a-z]+-[A-Z][a-z]+\b").Count;
                // Positive notes are added only while the level is still Valid, so they never
                // appear next to a warning or an error.
                if (cmdletCount > 0 && result.Level == ValidationLevel.Valid)
                {
                    messages.Add($"[OK] {cmdletCount} PowerShell cmdlet(s) detected");
                }

                // 5. Common PowerShell patterns check
                if (code.IndexOf("try", StringComparison.OrdinalIgnoreCase) >= 0 &&
                    code.IndexOf("catch", StringComparison.OrdinalIgnoreCase) >= 0 &&
                    result.Level == ValidationLevel.Valid)
                {
                    messages.Add("[OK] Error handling detected");
                }

                // Combine messages
                result.Message = string.Join("; ", messages);

                // If no issues found and no messages, provide a positive message
                if (messages.Count == 0 && result.Level == ValidationLevel.Valid)
                {
                    result.Message = "[OK] Syntax looks good";
                }
            }
            catch (Exception ex)
            {
                // An exception thrown by any check is turned into an Error result that carries its
                // text, so the editor never sees the exception.
                result.Level = ValidationLevel.Error;
                result.Message = $"Validation error: {ex.Message}";
            }

            return result;
        }
        /// <summary>
        /// Stack-based matching over every character, including brackets inside strings and
        /// comments. For "(]", '(' is pushed, then ']' pops '(', whose partner ')' differs, so the
        /// result is "Unmatched closing bracket ']' at position 1".
        /// </summary>
        private BracketValidationResult ValidateBrackets(string code)
        {
            var brackets = new Stack<char>();
            var bracketPairs = new Dictionary<char, char>
            {
                { '(', ')' },
                { '{', '}' },
                { '[', ']' }
            };

            for (int i = 0; i < code.Length; i++)
            {
                char c = code[i];
                if (bracketPairs.ContainsKey(c))
                {
                    brackets.Push(c);
                }
                else if (bracketPairs.ContainsValue(c))
                {
                    if (brackets.Count == 0 || bracketPairs[brackets.Pop()] != c)
                    {
                        return new BracketValidationResult
                        {
                            IsValid = false,
                            Message = $"Unmatched closing bracket '{c}' at position {i}"
                        };
                    }
                }
            }

            // Openers still on the stack at the end are unclosed; Peek reports the innermost one,
            // so "{ (" reports '('.
            if (brackets.Count > 0)
            {
                return new BracketValidationResult
                {
                    IsValid = false,
                    Message = $"Unmatched opening bracket '{brackets.Peek()}'"
                };
            }

            return new BracketValidationResult { IsValid = true, Message = "All brackets matched" };
        }
        /// <summary>
        /// Counts unescaped quote marks per line. A quote of one kind inside a string of the other
        /// kind is ignored, so in "it's" quoted with double quotes the apostrophe doesn't count and
        /// the line passes.
        /// </summary>
        private bool HasUnmatchedQuotes(string line)
        {
            int singleQuoteCount = 0;
            int doubleQuoteCount = 0;
            bool inSingleQuotes = false;
            bool inDoubleQuotes = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];

                if (c == '\'' && !inDoubleQuotes)
                {
                    // Check for escaped single quote
                    if (i > 0 && line[i - 1] == '`') continue;

                    inSingleQuotes = !inSingleQuotes;
                    singleQuoteCount++;
                }
                else if (c == '"' && !inSingleQuotes)
                {
                    // Check for escaped double quote
                    if (i > 0 && line[i - 1] == '`') continue;

                    inDoubleQuotes = !inDoubleQuotes;
                    doubleQuoteCount++;
                }
            }

            // Odd counts mean unmatched. For example, 'a' 'b gives three single quotes, so this
            // returns true.
            return (singleQuoteCount % 2 != 0) || (doubleQuoteCount % 2 != 0);
        }

        /// <summary>
        /// Returns true for both Valid and Warning results and false only for Error.
        /// </summary>
        private bool ValidateBasicPowerShellSyntax(string code)
        {
            var result = ValidateEnhancedPowerShellSyntax(code);
            return result.Level != ValidationLevel.Error;
        }

        /// <summary>
        /// The styling is chosen from the message content. FontSize is set only in the progress and
        /// normal branches, so error and success messages keep whatever size was set last.
        /// </summary>
        private void ShowStatusMessage(string message, bool isError = false)
        {
            if (txt_Status != null)
            {
                txt_Status.Text = message;

                // ERROR FEEDBACK: No stretching - keep simple
                if (isError)
                {
                    txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(220, 53, 69));
                    txt_Status.FontWeight = FontWeights.Bold;
                }
                else
                {
                    // Success feedback: Normal feedback
                    if (message.Contains("successfully") || message.Contains("[OK]"))
                    {
                        txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(40, 167, 69));
                        txt_Status.FontWeight = FontWeights.Bold;
                    }
                    else if (message.Contains("🔄")) // Normal margin for AI   
                    {
                        txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(135, 186, 37));
                        txt_Status.FontWeight = FontWeights.Bold;
                        txt_Status.FontSize = 14;
                    }
                    else // Normal feedback
                    {
                        txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(255, 102, 0));
                        txt_Status.FontWeight = FontWeights.Normal;
                        txt_Status.FontSize = 13;
                    }
                }
            }
        }

        private void Btn_ResetContext_Click(object sender, RoutedEventArgs e)
        {
            InitializeDefaultContext();
            ShowStatusMessage("Context has been reset", false);
        }

        private void Btn_GenerateScript_Click(object sender, RoutedEventArgs e)
        {
            // Keep ShowProgress, but modify text for AI generation
            if (txt_Status != null)
            {
                // ShowProgress replaces this text soon after with its own wording. The Optimize
                // handler has no such step and relies on ShowProgress alone.
                txt_Status.Text = "🔄 AI is generating script...";
                txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(135, 186, 37));
                txt_Status.FontWeight = FontWeights.Bold;
            }

            _isOptimizingMode = false;
            GenerateOrOptimizeScript();
        }
        private void Btn_OptimizeScript_Click(object sender, RoutedEventArgs e)
        {
            _isOptimizingMode = true;
            GenerateOrOptimizeScript();
        }
        /// <summary>
        /// An async void method started from click and key handlers. Everything after the prompt
        /// check runs inside the try, so failures end in the catch below rather than leaving the
        /// buttons disabled.
        /// </summary>
        private async void GenerateOrOptimizeScript()
        {
            if (txt_Prompt == null || string.IsNullOrWhiteSpace(txt_Prompt.Text))
            {
                ShowStatusMessage("Please enter prompt", true);
                // Show explicit MessageBox:
                System.Windows.MessageBox.Show(
                    "Please enter a description of the desired script.",
                    "Prompt Required",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning)
                    ;
                txt_Prompt.Focus();
                return;
            }

            try
            {
                // Disables Generate, Optimize and Reset and shows the wait cursor. The
                // ShowProgress(false, ...) call on each exit path below restores them.
                ShowProgress(true, _isOptimizingMode ? "AI is optimizing the script..." : "AI is generating the script...");

                // Add small delay to ensure UI updates first
                await Task.Delay(100);

                // Force UI update
                Application.Current.Dispatcher.Invoke(() => { }, DispatcherPriority.Render);

                string prompt = BuildPrompt();
                // CallChatGPT contains no await, so the web request runs synchronously on the UI
                // thread and the window doesn't repaint until it returns. The short delay and the
                // Render-priority Invoke above let the progress text be drawn first.
                string response = await CallChatGPT(prompt);

                if (!string.IsNullOrEmpty(response))
                {
                    string scriptCode = ExtractPowerShellCode(response);
                    var textBox = txt_Command;
                    if (textBox != null)
                    {
                        // Setting the text fires TextChanged, whose validation message lands in
                        // the status line. ShowProgress afterwards replaces it with the success
                        // text.
                        textBox.Text = scriptCode;
                        UpdateLineNumbers();
                        UpdateSyntaxIndicators();
                    }
                    ShowProgress(false, _isOptimizingMode ? "Script successfully optimized!" : "Script successfully generated!");

                    // After three seconds the status is cleared only if it still holds the success
                    // text, so a message written in the meantime, such as a validation note from
                    // an edit, stays.
                    await Task.Delay(3000);
                    if (txt_Status != null && txt_Status.Text.Contains("successfully"))
                    {
                        txt_Status.Text = "";
                    }
                }
                else
                {
                    // Reached when the reply content is null or empty.
                    ShowProgress(false, "Error generating. Check configuration.");
                }
            }
            catch (Exception ex)
            {
                // The "Error" in this text makes ShowProgress show it in error styling.
                ShowProgress(false, $"Error: {ex.Message}");
                MessageBox.Show($"An error occurred: {ex.Message}", "Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds the prompt as the context block, then the request, then a closing instruction. In
        /// optimize mode the current script sits in a powershell fence between the context and the
        /// user's request.
        /// </summary>
        private string BuildPrompt()
        {
            var promptBuilder = new StringBuilder();

            if (txt_Context != null)
            {
                promptBuilder.AppendLine(txt_Context.Text);
                promptBuilder.AppendLine();
            }

            var textBox = txt_Command;
            // Optimize with an empty editor falls back to the create wording, so it then behaves
            // like Generate apart from the status texts.
            if (_isOptimizingMode && textBox != null && !string.IsNullOrWhiteSpace(textBox.Text))
            {
                promptBuilder.AppendLine("Please optimize the following PowerShell script:");
                promptBuilder.AppendLine("```powershell");
                promptBuilder.AppendLine(textBox.Text);
                promptBuilder.AppendLine("```");
                promptBuilder.AppendLine();
                promptBuilder.AppendLine("Optimization request:");
                if (txt_Prompt != null)
                    promptBuilder.AppendLine(txt_Prompt.Text);
            }
            else
            {
                promptBuilder.AppendLine("Create a PowerShell script for the following requirement:");
                if (txt_Prompt != null)
                    promptBuilder.AppendLine(txt_Prompt.Text);
            }

            promptBuilder.AppendLine();
            // Repeats the no-markdown instruction; ExtractPowerShellCode still unwraps
            // powershell-fenced replies.
            promptBuilder.AppendLine("Return only the PowerShell code, without additional explanations or markdown formatting.");

            return promptBuilder.ToString();
        }

        /// <summary>
        /// Posts one chat-completions request built from the prompt and returns the text of the
        /// first choice. Any network, HTTP or JSON failure propagates to GenerateOrOptimizeScript.
        /// </summary>
        private async Task<string> CallChatGPT(string prompt)
        {
            var AIEncryptedConfig = Settings.GetCommonSettings()?.AIConfiguration;
            string apiKey = string.Empty;
            string baseUrl = "https://api.openai.com/v1/chat/completions";
            string model = "gpt-4o-mini";

            // Extract config values if available
            if (!string.IsNullOrWhiteSpace(AIEncryptedConfig))
            {
                try
                {
                    var configJson = EncryptionHelper.DecryptTokenInJson(AIEncryptedConfig);
                    var configObj = JObject.Parse(configJson);
                    // A config without apiKey leaves it null, so the header below is sent as
                    // "Bearer " with nothing after it.
                    apiKey = configObj["apiKey"]?.ToString();
                    baseUrl = configObj["baseUrl"]?.ToString() ?? baseUrl;
                    model = configObj["model"]?.ToString() ?? model;
                }
                catch (Exception ex)
                {
                    // On a decrypt or parse failure the error is shown, and the request still goes
                    // out with whatever values were read before the failure.
                    ShowProgress(false, ex.Message);
                }
            }

            // A single user message with no system role. max_tokens caps the length of the reply
            // and temperature sets how varied it is.
            var requestData = new
            {
                model = model,
                messages = new[]
                {
            new { role = "user", content = prompt }
        },
                max_tokens = 2000,
                temperature = 0.7
            };

            var json = JsonConvert.SerializeObject(requestData);

            var request = (HttpWebRequest)WebRequest.Create(baseUrl);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Headers.Add("Authorization", $"Bearer {apiKey}");
            // ServicePointManager is static, so this callback and the protocol setting apply to
            // every later HttpWebRequest in the process. The callback accepts a certificate only
            // when there are no policy errors, and the protocol is limited to TLS 1.2.
            ServicePointManager.ServerCertificateValidationCallback = delegate (object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            };
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Disposing the writer and the stream completes the request body before GetResponse
            // sends it.
            using (var streamWriter = request.GetRequestStream())
            {
                using (var writer = new StreamWriter(streamWriter))
                {
                    writer.Write(json);
                }
            }

            // GetResponse throws a WebException for error statuses such as 401 or 500, and that
            // exception reaches the catch in GenerateOrOptimizeScript.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var reader = new StreamReader(stream))
            {
                var responseText = reader.ReadToEnd();
                var responseObj = JObject.Parse(responseText);
                // Reads choices[0].message.content. A reply without that path throws, and the
                // caller's catch handles it too.
                return responseObj["choices"][0]["message"]["content"].ToString();
            }
        }
        /// <summary>
        /// Keeps only the lines between an opening powershell fence and the next bare fence. A
        /// reply such as "Here:\n```powershell\nGet-Date\n```" yields "Get-Date".
        /// </summary>
        private string ExtractPowerShellCode(string response)
        {
            var lines = response.Split('\n');
            var codeLines = new List<string>();
            bool inCodeBlock = false;

            foreach (var line in lines)
            {
                // Only these two spellings open a block. A bare fence or any other language tag is
                // not recognised, and the whole reply is then returned with its fences.
                if (line.Trim().StartsWith("```powershell") || line.Trim().StartsWith("```PowerShell"))
                {
                    inCodeBlock = true;
                    continue;
                }
                else if (line.Trim() == "```" && inCodeBlock)
                {
                    inCodeBlock = false;
                    continue;
                }

                if (inCodeBlock)
                {
                    codeLines.Add(line);
                }
            }

            // If no code block was found, use the entire response
            if (codeLines.Count == 0)
            {
                // An opened block with no lines inside also lands here, so the whole trimmed reply
                // is returned.
                return response.Trim();
            }

            return string.Join(Environment.NewLine, codeLines);
        }

        private void ShowProgress(bool show, string message = "")
        {
            // Always show status message
            ShowStatusMessage(show ? $"🔄 {message}" : message, message.Contains("Error"));

            // Keep button state changes
            if (btn_GenerateScript != null)
            {
                // The message is given the progress prefix only while showing. It is styled as an
                // error whenever it contains "Error", so a raw exception text without that word
                // appears in normal colours.
                if (show)
                {
                    btn_GenerateScript.Content = "🔄 Generating...";
                    btn_GenerateScript.IsEnabled = false;
                }
                else
                {
                    btn_GenerateScript.Content = $"Generate Script";
                    btn_GenerateScript.IsEnabled = true;
                }
            }

            // Keep other button controls
            if (btn_OptimizeScript != null)
            {
                btn_OptimizeScript.IsEnabled = !show;
            }

            if (btn_ResetContext != null)
            {
                btn_ResetContext.IsEnabled = !show;
            }

            // Keep cursor changes
            this.Cursor = show ? Cursors.Wait : Cursors.Arrow;
        }

        /// <summary>
        /// Refreshes the message at once and then every 500 ms. The timer is created on first use
        /// and only stopped, never recreated, by StopLoadingAnimation.
        /// </summary>
        private void StartLoadingAnimation()
        {
            if (_loadingTimer == null)
            {
                _loadingTimer = new DispatcherTimer();
                _loadingTimer.Interval = TimeSpan.FromMilliseconds(500);
                _loadingTimer.Tick += LoadingTimer_Tick;
            }

            _loadingTimer.Start();
            UpdateLoadingMessage();
        }

        private void StopLoadingAnimation()
        {
            if (_loadingTimer != null)
            {
                _loadingTimer.Stop();
            }
        }

        private void LoadingTimer_Tick(object sender, EventArgs e)
        {
            // Cycles the dot count 1, 2, 3, 0, so the message shows one, two or three dots and
            // then none.
            _loadingDots = (_loadingDots + 1) % 4;
            UpdateLoadingMessage();
        }

        private void UpdateLoadingMessage()
        {
            string dots = new string('.', _loadingDots);
            string fullMessage = $"🔄 {_currentLoadingMessage}{dots}";
            ShowStatusMessage(fullMessage, false);
        }

        private void Btn_insertQB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup is used only when the activity supplies at least one dropdown value;
                // otherwise the plain prefix is inserted.
                if (_ralvidorBase != null && _ralvidorBase.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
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
                // After any popup failure the error is shown and the plain prefix is still
                // inserted, so the click always leaves something in the editor.
                ShowStatusMessage($"Error with Quick Binding: {ex.Message}", true);
                InsertBasicUsingSyntax();
            }
        }
        private void ShowQuickBindingDialog()
        {
            // The popup is given the editor control itself, so it can change the script directly.
            // Owner keeps it above this window, and ShowDialog blocks until it closes.
            var popup = new QuickBindingPopup(
                _ralvidorBase.DropdownValues,
                txt_Command,
                _activityModelItem)
            {
                Owner = this
            };

            popup.ShowDialog();
        }
        private void InsertBasicUsingSyntax()
        {
            string textToInsert = "$Using:"; // Kein Fallback-Wert - nutzt PowerShell Standard-Syntax

            if (!string.IsNullOrEmpty(textToInsert))
            {
                var textBox = txt_Command;
                if (textBox != null)
                {
                    // Inserts at the caret and moves the caret past the insert: "Get-Item " with
                    // the caret at 9 becomes "Get-Item $Using:" with the caret at 16. Replacing
                    // Text also fires TextChanged.
                    int caretIndex = textBox.CaretIndex;
                    textBox.Text = textBox.Text.Insert(caretIndex, textToInsert);
                    textBox.CaretIndex = caretIndex + textToInsert.Length;
                    textBox.Focus();
                    UpdateLineNumbers();
                }
            }
        }
        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, which then returns true
            // here and false on Cancel.
            DialogResult = true;
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        // Implement command retrieval method:
        public string GetCommand()
        {
            // Returns the live editor text, including edits made after load, or an empty string
            // when the control is missing.
            var textBox = txt_Command;
            return textBox != null ? textBox.Text : "";
        }

        /// <summary>
        /// Counts lines, cmdlet-shaped words and variables into locals only; nothing leaves the
        /// method.
        /// </summary>
        private void AnalyzePowerShellCode()
        {
            var textBox = txt_Command;
            if (textBox != null && !string.IsNullOrWhiteSpace(textBox.Text))
            {
                string code = textBox.Text;

                // Count lines, cmdlets, errors, etc. - purely for debugging
                var lines = code.Split('\n').Length;
                var cmdlets = Regex.Matches(code, @"\b[A-Z][a-z]+-[A-Z][a-z]+\b").Count;
                // Each $name occurrence counts separately, so a reused variable counts once per
                // use, and "$Using:x" counts as "$Using".
                var variables = Regex.Matches(code, @"\$\w+").Count;
            }
        }
    }
}
