/*
 * Lets the user describe a PowerShell script, sends a prompt built from an editable context text
 * and that description to a chat-completions endpoint, and puts the code taken from the reply into
 * the command box. In optimize mode, the current script is embedded in the prompt as well. Every
 * edit of the command box renumbers the gutter and reruns a heuristic check of brackets, quotes
 * and a few patterns, which colours the border and writes the status line. Two scroll viewers
 * found by name are kept in step through a reentrancy flag, and a dispatcher timer animates dots
 * while a request runs. The caller seeds the box through CommandValue before loading and reads the
 * result through GetCommand once the dialog closes with DialogResult true.
 */
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Settings = RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes.Settings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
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
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.ParameterEditors
{
    public partial class AIScriptGeneratorDialog
    {
        /// <summary>
        /// Set by the Generate and Optimize handlers just before each request. BuildPrompt and the
        /// progress texts read it, and F5 reruns whichever mode was used last.
        /// </summary>
        private bool _isOptimizingMode = false;
        /// <summary>
        /// Kept only so it can be handed to QuickBindingPopup along with the editor.
        /// </summary>
        private System.Activities.Presentation.Model.ModelItem _activityModelItem;
        /// <summary>
        /// Null when no model item was given or it holds another activity type; Btn_insertQB_Click
        /// checks this before opening the popup.
        /// </summary>
        private RALVIDORActivityBase _ralvidorBase;

        // Loading indicator
        private DispatcherTimer _loadingTimer;
        /// <summary>
        /// Cycles 0, 1, 2, 3 on each timer tick; UpdateLoadingMessage appends that many dots.
        /// </summary>
        private int _loadingDots = 0;
        /// <summary>
        /// Text shown before the dots, set when ShowProgress(true, ...) starts a request.
        /// </summary>
        private string _currentLoadingMessage = "";

        // Scrolling improvements
        private ScrollViewer _codeScrollViewer;
        /// <summary>
        /// Both viewers are looked up in Window_Loaded and stay null if the named elements are
        /// absent, so the matching sync handler is then never attached.
        /// </summary>
        private ScrollViewer _lineNumbersScrollViewer;
        /// <summary>
        /// Guard for reentrancy: scrolling one viewer from the other's handler raises ScrollChanged
        /// again, and this flag stops that echo from scrolling the first viewer back.
        /// </summary>
        private bool _isUpdatingScroll = false;

        // Syntax highlighting (simple implementation)
        private bool _isSyntaxHighlightingEnabled = true;

        private readonly HashSet<string> _powerShellKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "if", "else", "elseif", "switch", "case", "default",
            "while", "for", "foreach", "do", "until",
            "function", "filter", "workflow", "class", "enum",
            "param", "begin", "process", "end",
            "try", "catch", "finally", "throw", "trap",
            "return", "break", "continue", "exit",
            "and", "or", "not", "band", "bor", "bxor", "bnot",
            "eq", "ne", "gt", "ge", "lt", "le", "like", "notlike",
            "match", "notmatch", "contains", "notcontains", "in", "notin",
            "replace", "split", "join", "f", "is", "isnot", "as", "shl", "shr",
            "$true", "$false", "$null", "$_", "$this", "$args", "$input",
            "$host", "$home", "$profile", "$pshome", "$pwd", "$lastexitcode",
            "$matches", "$myinvocation", "$error", "$foreach", "$switch"
        };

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
        /// Read only in Window_Loaded to seed the editor. Setting it later does not change the box,
        /// and the edited text comes back through GetCommand, not this property.
        /// </summary>
        public string CommandValue
        {
            get { return _commandValue; }
            set { _commandValue = value; }
        }

        public string BaseUrl { get; set; }

        /// <summary>
        /// Empty by default, so Window_Loaded then leaves the editor as the markup defines it.
        /// </summary>
        private string _commandValue = "";

        /// <summary>
        /// The model item is optional. _ralvidorBase stays null when it is missing or holds another
        /// activity type, and Quick Binding then falls back to inserting a plain $Using: prefix.
        /// </summary>
        public AIScriptGeneratorDialog(System.Activities.Presentation.Model.ModelItem activityModelItem = null)
        {
            // Stored for ShowQuickBindingDialog, which passes it to the popup.
            this._activityModelItem = activityModelItem;

            // Get RALVIDORActivityBase from ModelItem
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;

            // Must run before the setup calls below, because they read and wire the named controls
            // it creates.
            InitializeComponent();
            // Fills the context box with the default instructions, which BuildPrompt puts at the
            // head of every request.
            InitializeDefaultContext();
            // Attaches the TextChanged handler now, so the text set in Window_Loaded already
            // triggers renumbering.
            SetupSyntaxHighlighting();
            // Also wires the window-level KeyDown handler that provides the F1, F5 and F6
            // shortcuts.
            SetupAccessibility();

            // Load CommandValue into TextBox after initialization
            Loaded += Window_Loaded;
        }

        /// <summary>
        /// Runs once the visual tree exists, which is why the scroll viewers are looked up here
        /// rather than in the constructor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Must happen before the text is set, so the first layout of the seeded script is
            // already synchronised.
            SetupScrollSynchronization();

            // Setting Text raises TextChanged as well, but the explicit calls below refresh the
            // indicators even when highlighting has been turned off.
            if (!string.IsNullOrEmpty(_commandValue) && txt_Command != null)
            {
                txt_Command.Text = _commandValue;
                UpdateLineNumbers();
                UpdateSyntaxIndicators();
            }

            // Focus goes to the prompt box, since a description is the first thing a request
            // needs.
            txt_Prompt?.Focus();
        }

        private void SetupSyntaxHighlighting()
        {
            if (txt_Command != null)
            {
                txt_Command.TextChanged += Txt_Command_TextChanged;
                // A fallback list of monospace faces; UpdateLineNumbers copies this family to the
                // gutter so the digits line up with the code lines.
                txt_Command.FontFamily = new FontFamily("Consolas, Courier New, monospace");
                // With AcceptsTab, Tab inside the editor inserts a tab character instead of moving
                // on to the next control in the tab order.
                txt_Command.AcceptsTab = true;
            }
        }

        private void SetupScrollSynchronization()
        {
            // FindName returns null when no element has that name, so each subscription below is
            // guarded separately.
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
            // Returns while the guard is set, so the offset pushed from the gutter does not bounce
            // back here.
            if (_isUpdatingScroll || _lineNumbersScrollViewer == null || sender != _codeScrollViewer)
                return;

            _isUpdatingScroll = true;
            try
            {
                // Only the vertical offset is mirrored; horizontal scrolling of the code leaves
                // the gutter alone.
                _lineNumbersScrollViewer.ScrollToVerticalOffset(e.VerticalOffset);
            }
            finally
            {
                // Cleared in finally, so an exception from scrolling cannot leave both viewers
                // permanently unsynchronised.
                _isUpdatingScroll = false;
            }
        }

        private void LineNumbersScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Mirror image of the code-viewer handler: the gutter drives the code viewer under the
            // same guard.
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

        /// <summary>
        /// Rebuilds the gutter text from the number of '\n' separators, so "a\nb" gives two entries
        /// and a trailing newline adds one more. A '\r' before each '\n' stays on the line and does
        /// not change the count.
        /// </summary>
        private void UpdateLineNumbers()
        {
            if (txt_Command == null || txt_LineNumbers == null) return;

            try
            {
                // Split always returns at least one element, even for empty text, so an empty
                // editor still shows "  1".
                string[] lines = txt_Command.Text.Split(new[] { '\n' });
                int lineCount = Math.Max(lines.Length, 1);

                StringBuilder lineNumbers = new StringBuilder();
                for (int i = 1; i <= lineCount; i++)
                {
                    if (i > 1) lineNumbers.AppendLine();
                    // Right-aligns to three characters: 7 becomes "  7", while 1234 keeps all four
                    // digits and widens its row.
                    lineNumbers.Append(i.ToString().PadLeft(3, ' '));
                }

                // Entries are joined by AppendLine, so each one sits on its own row of the gutter.
                txt_LineNumbers.Text = lineNumbers.ToString();

                // Synchronize font properties
                if (txt_LineNumbers.FontFamily != txt_Command.FontFamily)
                {
                    // The size is copied only together with a family change, so a later size
                    // change in the editor alone does not reach the gutter.
                    txt_LineNumbers.FontFamily = txt_Command.FontFamily;
                    txt_LineNumbers.FontSize = txt_Command.FontSize;
                }
            }
            catch (Exception)
            {
                // Silently handle errors to prevent UI disruption
            }
        }

        /// <summary>
        /// Overwrites whatever the user typed in the context box; the Reset button relies on this
        /// to restore the defaults.
        /// </summary>
        private void InitializeDefaultContext()
        {
            if (txt_Context != null)
            {
                // The closing rule against param() blocks matches the validator, which warns on
                // any line starting with param(.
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

        /// <summary>
        /// KeyDown on the window receives keys that bubble up from the focused child control, so
        /// the shortcuts work from any field.
        /// </summary>
        private void SetupAccessibility()
        {
            // Set keyboard shortcuts
            this.KeyDown += AIScriptGeneratorDialog_KeyDown;

            // Set tab indices
            txt_Context.TabIndex = 1;
            // Tab order runs from context to prompt, through the action buttons, into the editor
            // and ends at OK and Cancel.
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
            // Keyboard shortcuts
            if (e.Key == Key.F1)
            {
                // Marking the key handled stops it from reaching other handlers further along the
                // route.
                ShowHelp();
                e.Handled = true;
            }
            else if (e.Key == Key.F5)
            {
                // Reuses the mode of the last request; each button handler sets the flag itself,
                // so this only picks which one to call.
                if (!_isOptimizingMode)
                    Btn_GenerateScript_Click(sender, e);
                else
                    Btn_OptimizeScript_Click(sender, e);
                e.Handled = true;
            }
            else if (e.Key == Key.F6)
            {
                // When turned off, TextChanged stops refreshing the border and status, which keep
                // the values from this last refresh.
                _isSyntaxHighlightingEnabled = !_isSyntaxHighlightingEnabled;
                UpdateSyntaxIndicators();
                // This text contains none of the markers ShowStatusMessage looks for, so it is
                // shown in the normal orange style.
                ShowStatusMessage($"Syntax highlighting {(_isSyntaxHighlightingEnabled ? "enabled" : "disabled")}", false);
                e.Handled = true;
            }
        }

        private void ShowHelp()
        {
            string helpText = @"AI PowerShell Script Generator - Help

Keyboard shortcuts:
- F1: Show this help
- F5: Generate/optimize script
- F6: Toggle syntax highlighting
- Ctrl+Enter: Generate script
- Alt+Q: Insert Quick Binding

Usage:
1. Enter prompt with description
2. Click 'Generate Script'
3. Refine with 'Optimize Script' if needed

For Quick Binding use '$Using:' to access workflow variables.

Color coding:
- Green border: Valid syntax
- Yellow border: Warning (unmatched brackets)
- Red border: Syntax errors
- Orange border: Empty script";

            // A modal message box, so the dialog waits until it is closed.
            MessageBox.Show(helpText, "Help", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void Txt_Command_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Renumbering runs on every edit, independent of the highlighting toggle.
            UpdateLineNumbers();
            if (_isSyntaxHighlightingEnabled)
            {
                UpdateSyntaxIndicators();
            }
        }

        /// <summary>
        /// Recolours the border from the validator's level and copies its message to the status
        /// line. The validator returns a message for any non-empty script, so each edit replaces
        /// the status text.
        /// </summary>
        private void UpdateSyntaxIndicators()
        {
            if (txt_Command != null)
            {
                string code = txt_Command.Text;
                // Empty text is still validated, but its result is not used in the empty branch
                // below.
                var validationResult = ValidateEnhancedPowerShellSyntax(code);

                // Visual feedback based on validation
                if (!string.IsNullOrWhiteSpace(code))
                {
                    switch (validationResult.Level)
                    {
                        case ValidationLevel.Valid:
                            // A Valid result carries an "[OK]" message, which ShowStatusMessage
                            // shows in green as well.
                            txt_Command.BorderBrush = new SolidColorBrush(Color.FromRgb(40, 167, 69)); // Green
                            break;
                        case ValidationLevel.Warning:
                            txt_Command.BorderBrush = new SolidColorBrush(Color.FromRgb(255, 193, 7)); // Yellow
                            break;
                        case ValidationLevel.Error:
                            txt_Command.BorderBrush = new SolidColorBrush(Color.FromRgb(220, 53, 69)); // Red
                            break;
                    }

                    // Show validation message if there's an issue
                    if (!string.IsNullOrEmpty(validationResult.Message))
                    {
                        // Only the Error level turns the status red; warning texts have no "[OK]"
                        // marker and fall through to orange.
                        ShowStatusMessage(validationResult.Message, validationResult.Level == ValidationLevel.Error);
                    }
                }
                else
                {
                    // Whitespace-only text counts as empty here too.
                    txt_Command.BorderBrush = new SolidColorBrush(Color.FromRgb(255, 102, 0)); // Default orange
                }
            }
        }

        // ENHANCED: More comprehensive syntax validation
        private ValidationResult ValidateEnhancedPowerShellSyntax(string code)
        {
            // An empty script is reported as Valid with an explanatory message;
            // UpdateSyntaxIndicators shows orange for it instead.
            if (string.IsNullOrWhiteSpace(code))
                return new ValidationResult { Level = ValidationLevel.Valid, Message = "Script is empty" };

            var result = new ValidationResult { Level = ValidationLevel.Valid };
            var issues = new List<string>();

            try
            {
                // 1. Bracket matching
                var bracketCheck = ValidateBrackets(code);
                // A bracket failure sets the Error level, which later decides the red border and
                // red status text.
                if (!bracketCheck.IsValid)
                {
                    result.Level = ValidationLevel.Error;
                    issues.Add(bracketCheck.Message);
                }

                // 2. Quote matching (simple heuristic)
                var lines = code.Split(new[] { '\n' });
                for (int i = 0; i < lines.Length; i++)
                {
                    // Trimming lets the checks below ignore indentation and trailing spaces.
                    var line = lines[i].Trim();
                    int lineNumber = i + 1;

                    // Check for unmatched quotes (heuristic)
                    if (HasUnmatchedQuotes(line))
                    {
                        result.Level = ValidationLevel.Warning;
                        issues.Add($"Line {lineNumber}: Possible unmatched quotes");
                    }

                    // Check for line continuation with backslash (should be backtick)
                    if (line.EndsWith("\\") && !line.EndsWith("`"))
                    {
                        result.Level = ValidationLevel.Warning;
                        issues.Add($"Line {lineNumber}: Line continuation should use backtick (`) not backslash");
                    }

                    // Check for param() blocks (not allowed as parameters are passed separately)
                    if (Regex.IsMatch(line, @"^\s*param\s*\(", RegexOptions.IgnoreCase))
                    {
                        result.Level = ValidationLevel.Warning;
                        issues.Add($"Line {lineNumber}: Param blocks should not be used - parameters are passed separately");
                    }
                }

                // 3. Common PowerShell patterns validation
                var cmdletPattern = @"\b[A-Z][a-z]+-[A-Z][a-z]+\b";
                var cmdletMatches = Regex.Matches(code, cmdletPattern);

                // Informational "[OK]" entries are added only while no check has changed the level
                // away from Valid.
                if (cmdletMatches.Count > 0 && result.Level == ValidationLevel.Valid)
                {
                    issues.Add($"[OK] {cmdletMatches.Count} PowerShell cmdlet(s) detected");
                }

                // 4. Check for proper error handling
                if (code.IndexOf("try", StringComparison.OrdinalIgnoreCase) >= 0 &&
                    code.IndexOf("catch", StringComparison.OrdinalIgnoreCase) >= 0 &&
                    result.Level == ValidationLevel.Valid)
                {
                    issues.Add("[OK] Error handling detected");
                }

                // All issues and notes share one status line, separated by "; ".
                result.Message = string.Join("; ", issues);

                if (issues.Count == 0 && result.Level == ValidationLevel.Valid)
                {
                    // Reached when nothing at all was noted, for example a short script with no
                    // cmdlet names and no try/catch.
                    result.Message = "[OK] Syntax looks good";
                }
            }
            catch (Exception ex)
            {
                // Any exception during checking turns into an Error result instead of reaching the
                // TextChanged handler.
                result.Level = ValidationLevel.Error;
                result.Message = $"Validation error: {ex.Message}";
            }

            return result;
        }

        // IMPROVED: Better bracket validation
        private BracketValidationResult ValidateBrackets(string code)
        {
            var stack = new Stack<char>();
            var brackets = new Dictionary<char, char>
            {
                { '(', ')' },
                { '{', '}' },
                { '[', ']' }
            };
            var openBrackets = new HashSet<char> { '(', '{', '[' };
            var closeBrackets = new HashSet<char> { ')', '}', ']' };

            for (int i = 0; i < code.Length; i++)
            {
                char c = code[i];

                if (openBrackets.Contains(c))
                {
                    stack.Push(c);
                }
                else if (closeBrackets.Contains(c))
                {
                    // A closer with an empty stack, as in ")", fails on the count test before Pop
                    // is reached.
                    if (stack.Count == 0 || brackets[stack.Pop()] != c)
                    {
                        // The position is a zero-based character index into the whole text,
                        // newlines included.
                        return new BracketValidationResult
                        {
                            IsValid = false,
                            Message = $"Unmatched closing bracket '{c}' at position {i}"
                        };
                    }
                }
            }

            // Brackets left open at the end fail too; Peek names the innermost one, so "{ ("
            // reports '('.
            if (stack.Count > 0)
            {
                return new BracketValidationResult
                {
                    IsValid = false,
                    Message = $"Unmatched opening bracket '{stack.Peek()}'"
                };
            }

            return new BracketValidationResult { IsValid = true, Message = "All brackets matched" };
        }

        // IMPROVED: Better quote checking
        private bool HasUnmatchedQuotes(string line)
        {
            int singleQuotes = 0;
            int doubleQuotes = 0;
            bool inSingleQuote = false;
            bool inDoubleQuote = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];

                if (c == '\'' && !inDoubleQuote)
                {
                    // In Write-Host it`'s, the backtick before the apostrophe leaves singleQuotes
                    // at 0, so no warning is raised.
                    if (i == 0 || line[i - 1] != '`')
                    {
                        inSingleQuote = !inSingleQuote;
                        singleQuotes++;
                    }
                }
                else if (c == '"' && !inSingleQuote)
                {
                    if (i == 0 || line[i - 1] != '`')
                    {
                        inDoubleQuote = !inDoubleQuote;
                        doubleQuotes++;
                    }
                }
            }

            // Each counted quote also flipped its state flag, so an odd count means that quote
            // kind is still open at the end of the line. For example, Write-Host it's gives one
            // single quote and returns true.
            return (singleQuotes % 2 != 0) || (doubleQuotes % 2 != 0);
        }

        private bool ValidateBasicPowerShellSyntax(string code)
        {
            var result = ValidateEnhancedPowerShellSyntax(code);
            return result.Level != ValidationLevel.Error;
        }

        // IMPROVED: Better visual feedback
        private void ShowStatusMessage(string message, bool isError = false)
        {
            if (txt_Status != null)
            {
                txt_Status.Text = message;

                if (isError)
                {
                    txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(220, 53, 69)); // Red
                    txt_Status.FontWeight = FontWeights.Bold;
                }
                else if (message.Contains("successfully") || message.Contains("[OK]"))
                {
                    txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(40, 167, 69)); // Green
                    txt_Status.FontWeight = FontWeights.Bold;
                }
                else if (message.Contains("⏳"))
                {
                    txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(135, 186, 37)); // Light green
                    txt_Status.FontWeight = FontWeights.Bold;
                    txt_Status.FontSize = 14;
                }
                else
                {
                    txt_Status.Foreground = new SolidColorBrush(Color.FromRgb(255, 102, 0)); // Orange
                    txt_Status.FontWeight = FontWeights.Normal;
                    txt_Status.FontSize = 13;
                }
            }
        }

        private void Btn_ResetContext_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the context text with the defaults and does not touch the prompt or the
            // script.
            InitializeDefaultContext();
            ShowStatusMessage("Context has been reset", false);
        }

        private void Btn_GenerateScript_Click(object sender, RoutedEventArgs e)
        {
            // Set before the call so BuildPrompt and the progress text see the new mode.
            _isOptimizingMode = false;
            GenerateOrOptimizeScript();
        }

        private void Btn_OptimizeScript_Click(object sender, RoutedEventArgs e)
        {
            _isOptimizingMode = true;
            GenerateOrOptimizeScript();
        }

        /// <summary>
        /// async void, so every failure must be caught here; the awaits resume on the UI thread,
        /// which keeps the control updates below valid.
        /// </summary>
        private async void GenerateOrOptimizeScript()
        {
            if (txt_Prompt == null || string.IsNullOrWhiteSpace(txt_Prompt.Text))
            {
                ShowStatusMessage("Please enter prompt", true);
                MessageBox.Show("Please enter a description of the desired script.",
                               "Prompt Required", MessageBoxButton.OK, MessageBoxImage.Warning);
                // Focus returns to the prompt so the user can type the missing description
                // straight away.
                txt_Prompt.Focus();
                return;
            }

            try
            {
                // Disables the three action buttons and starts the dot animation until a closing
                // ShowProgress(false, ...) call.
                ShowProgress(true, _isOptimizingMode ? "ChatGPT is optimizing the script..." : "ChatGPT is generating the script...");

                // Build prompt based on mode
                string fullPrompt = BuildPrompt();

                // Call ChatGPT API
                string response = await CallChatGPT(fullPrompt);

                // An empty reply from the endpoint is treated as a configuration problem rather
                // than an exception.
                if (!string.IsNullOrEmpty(response))
                {
                    // Extract and insert PowerShell code
                    string extractedCode = ExtractPowerShellCode(response);

                    if (txt_Command != null)
                    {
                        // Assigning Text raises TextChanged; the explicit calls refresh the
                        // indicators even when highlighting is off.
                        txt_Command.Text = extractedCode;
                        UpdateLineNumbers();
                        UpdateSyntaxIndicators();
                    }

                    ShowProgress(false, _isOptimizingMode ? "Script successfully optimized!" : "Script successfully generated!");

                    // Clear success message after delay
                    await Task.Delay(3000);
                    if (txt_Status != null && txt_Status.Text.Contains("successfully"))
                    {
                        txt_Status.Text = "";
                    }
                }
                else
                {
                    // The word "Error" in this text makes ShowProgress show it in red.
                    ShowProgress(false, "Error generating. Check configuration.");
                }
            }
            catch (Exception ex)
            {
                // The "Error:" prefix makes ShowStatusMessage show this in red before the message
                // box appears.
                ShowProgress(false, $"Error: {ex.Message}");
                MessageBox.Show($"An error occurred: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds the request text: context, a blank line, then either the current script fenced as
        /// powershell with the optimization request, or the creation request, and finally the
        /// plain-code instruction. Optimize mode with an empty editor falls back to the creation
        /// wording.
        /// </summary>
        private string BuildPrompt()
        {
            var promptBuilder = new StringBuilder();

            // Add context
            if (txt_Context != null)
            {
                promptBuilder.AppendLine(txt_Context.Text);
                promptBuilder.AppendLine();
            }

            if (_isOptimizingMode && txt_Command != null && !string.IsNullOrWhiteSpace(txt_Command.Text))
            {
                promptBuilder.AppendLine("Please optimize the following PowerShell script:");
                // The fence marks the script's bounds; ExtractPowerShellCode expects replies in
                // the same fenced form.
                promptBuilder.AppendLine("```powershell");
                promptBuilder.AppendLine(txt_Command.Text);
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
            // Repeats the no-markdown rule after the user text, since the context box can be
            // edited or cleared.
            promptBuilder.AppendLine("Return only the PowerShell code, without additional explanations or markdown formatting.");

            return promptBuilder.ToString();
        }

        /// <summary>
        /// Reads optional encrypted JSON settings whose apiKey, baseUrl and model fields replace
        /// the built-in endpoint and model. If decrypting or parsing fails, the exception text goes
        /// to the status line and the request still goes out with the defaults and an empty key.
        /// </summary>
        private async Task<string> CallChatGPT(string prompt)
        {
            string encryptedSettings = Settings.GetCommonSettings()?.AIConfiguration;
            string apiKey = string.Empty;
            string baseurl = $"https://api.openai.com/v1/chat/completions";

            string model = $"gpt-4o-mini";

            if (!string.IsNullOrWhiteSpace(encryptedSettings))
            {
                try
                {
                    string decryptToken = EncryptionHelper.DecryptTokenInJson(encryptedSettings);
                    JObject settings = JObject.Parse(decryptToken);
                    apiKey = settings["apiKey"]?.ToString();
                    // A missing baseUrl or model key yields null, so the built-in value stays in
                    // place.
                    baseurl = settings["baseUrl"]?.ToString() ?? baseurl;
                    model = settings["model"]?.ToString() ?? model;
                }
                catch (Exception ex)
                {
                    ShowProgress(false, ex.Message);
                }
            }

            // The anonymous object serialises into the chat request body: a single user message
            // holding the whole prompt, with the reply capped at 2000 tokens and temperature 0.7.
            var requestData = new
            {
                model,
                messages = new[]
                {
                    new { role = "user", content = prompt }
                },
                max_tokens = 2000,
                temperature = 0.7
            };

            string jsonString = JsonConvert.SerializeObject(requestData);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(baseurl);

            request.Method = "POST";
            request.ContentType = "application/json";
            // The key goes into a bearer Authorization header; with no settings it is empty.
            request.Headers.Add("Authorization", $"Bearer {apiKey}");

            // Allowed security protocols
            ServicePointManager.SecurityProtocol = (ServicePointManager.SecurityProtocol |
                                                    SecurityProtocolType.Tls12) &
                                                   ~SecurityProtocolType.Ssl3;
            using (Stream requestStream = request.GetRequestStream())
            using (StreamWriter streamWriter = new StreamWriter(requestStream))
            {
                // Disposing the writer closes the request stream, which has to happen before
                // GetResponse is called.
                streamWriter.Write(jsonString);
            }

            // GetResponse throws WebException for error status codes, which
            // GenerateOrOptimizeScript catches and reports.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(responseStream))
            {
                string responseText = reader.ReadToEnd();
                JObject jsonResponse = JObject.Parse(responseText);
                // Takes the content of the first choice; a reply with a different JSON shape
                // throws, and that is reported by the caller.
                return jsonResponse["choices"][0]["message"]["content"].ToString();
            }
        }

        /// <summary>
        /// Collects only the lines between a fence opening with powershell (either casing) and a
        /// bare closing fence, joining all such blocks in order. A reply fenced with a plain
        /// opening fence or another language tag gives no lines, so it is returned whole, fences
        /// included.
        /// </summary>
        private string ExtractPowerShellCode(string response)
        {
            // Remove code block markers
            var lines = response.Split('\n');
            var codeLines = new List<string>();
            bool inCodeBlock = false;

            foreach (var line in lines)
            {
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

            // If no code block found, return the entire response
            if (codeLines.Count == 0)
            {
                // Trimming removes the blank lines and spaces the model often puts around an
                // unfenced reply.
                return response.Trim();
            }

            // Lines are joined with the platform newline; any '\r' left from a "\r\n" reply stays
            // at the end of each line.
            return string.Join(Environment.NewLine, codeLines);
        }

        /// <summary>
        /// The show flag enables or disables the three action buttons together and switches between
        /// the wait and arrow cursors. When hiding, the message is shown in red if it contains
        /// "Error".
        /// </summary>
        private void ShowProgress(bool show, string message = "")
        {
            if (show)
            {
                _currentLoadingMessage = message;
                _loadingDots = 0;
                StartLoadingAnimation();
            }
            else
            {
                StopLoadingAnimation();
                ShowStatusMessage(message, message.Contains("Error"));
            }

            if (btn_GenerateScript != null)
                btn_GenerateScript.IsEnabled = !show;
            if (btn_OptimizeScript != null)
                btn_OptimizeScript.IsEnabled = !show;
            if (btn_ResetContext != null)
                btn_ResetContext.IsEnabled = !show;

            this.Cursor = show ? Cursors.Wait : Cursors.Arrow;
        }

        private void StartLoadingAnimation()
        {
            // The timer is created and its Tick handler attached once, then reused across
            // requests, so the handler is never added twice.
            if (_loadingTimer == null)
            {
                _loadingTimer = new DispatcherTimer();
                _loadingTimer.Interval = TimeSpan.FromMilliseconds(500);
                _loadingTimer.Tick += LoadingTimer_Tick;
            }
            _loadingTimer.Start();
            // Shows the message straight away instead of waiting 500 ms for the first tick.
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
            // Counts 0, 1, 2, 3 and back to 0, so the text grows to three dots and then starts
            // again.
            _loadingDots = (_loadingDots + 1) % 4;
            UpdateLoadingMessage();
        }

        private void UpdateLoadingMessage()
        {
            string dots = new string('.', _loadingDots);
            // The hourglass prefix selects the light-green, larger style in ShowStatusMessage.
            string displayMessage = $"⏳ {_currentLoadingMessage}{dots}";
            ShowStatusMessage(displayMessage, false);
        }

        private void Btn_insertQB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup opens only when the activity offers dropdown values; otherwise the
                // plain $Using: prefix is inserted at the caret.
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
                ShowStatusMessage($"Error with Quick Binding: {ex.Message}", true);
                // After an error, the status shows the failure and the plain prefix is still
                // inserted, so the click always has a visible effect.
                InsertBasicUsingSyntax();
            }
        }

        private void ShowQuickBindingDialog()
        {
            var dropdownValues = _ralvidorBase.DropdownValues;
            // The popup gets the editor control itself, so it writes its selection straight into
            // the script text.
            var quickBindingDialog = new QuickBindingPopup(
                dropdownValues,
                txt_Command,
                _activityModelItem)
            {
                Owner = this
            };
            // Modal; Owner keeps the popup above this dialog until it is closed.
            quickBindingDialog.ShowDialog();
        }

        private void InsertBasicUsingSyntax()
        {
            string usingSyntax = "$Using:";
            if (!string.IsNullOrEmpty(usingSyntax) && txt_Command != null)
            {
                // The caret position is read first because replacing Text resets the caret, which
                // is then moved to just after the inserted prefix.
                int caretIndex = txt_Command.CaretIndex;
                // Assigning Text raises TextChanged, which also refreshes the gutter and the
                // indicators.
                txt_Command.Text = txt_Command.Text.Insert(caretIndex, usingSyntax);
                txt_Command.CaretIndex = caretIndex + usingSyntax.Length;
                txt_Command.Focus();
                UpdateLineNumbers();
            }
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and returns true to
            // the caller.
            this.DialogResult = true;
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with false, so the caller can discard the edited text.
            this.DialogResult = false;
        }

        public string GetCommand()
        {
            // Returns the live editor text, or an empty string if the control does not exist.
            return txt_Command?.Text ?? "";
        }

        // Additional helper methods for PowerShell-specific functionality
        private void AnalyzePowerShellCode()
        {
            if (txt_Command != null && !string.IsNullOrWhiteSpace(txt_Command.Text))
            {
                string code = txt_Command.Text;
                var lines = code.Split('\n').Length;
                var cmdletCount = Regex.Matches(code, @"\b[A-Z][a-z]+-[A-Z][a-z]+\b").Count;
                var variableCount = Regex.Matches(code, @"\$\w+").Count;
            }
        }
    }
}
