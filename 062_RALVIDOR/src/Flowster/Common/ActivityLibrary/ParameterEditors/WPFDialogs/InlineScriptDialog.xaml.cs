/*
 * Hosts a script editor dialog, together with static helpers that turn using: references in a
 * script into values at run time. The dialog copies CommandValue into an AvalonEdit editor on load
 * and switches highlighting through the language combo box. It offers the activity's
 * DropdownValues as completions and exposes the edited text through GetCommand. RemoveUsingPrefix
 * rewrites each using: reference into a plain variable and returns the names it found.
 * ReplaceUsingVariablesWithValues takes that set and puts each variable's value from the data
 * context in place of its reference. Both mangle names identically, which is how the second finds
 * what the first wrote.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.GlobalModels;
using RALVIDOR.Flowster.Common.Utils;
using RALVIDOR.Helpers.Cryptography;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using System.Management.Automation.Language;
using System.IO;
using System.Reflection;
using System.Activities.Presentation.Model;
using System.Activities;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for InlineScriptDialog.xaml
    /// </summary>
    public partial class InlineScriptDialog : Window
    {
        /// <summary>
        /// Non-null only while a completion popup is open. TextArea_TextEntering checks it to
        /// decide whether to commit a choice, and the Closed handler resets it.
        /// </summary>
        CompletionWindow completionWindow;
        ModelItem _activityModelItem;
        /// <summary>
        /// Holds the model item's current value as a RALVIDORActivityBase. It is null when there is
        /// no model item or the item holds another type. Btn_insertQB_Click reads its
        /// DropdownValues.
        /// </summary>
        RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// Walks a dotted path over srcobj by reflection, one segment at a time, and returns null
        /// as soon as the current object becomes null or a named property is missing. A bracketed
        /// segment may read a property first and then indexes the result. Arrays and IList use the
        /// parsed integer; anything else goes through its Item indexer. For example, Rows[2].Name
        /// reads Rows, takes element 2 and then reads Name.
        /// </summary>
        public static object GetPropertyValue(object srcobj, string propertyName)
        {
            if (srcobj == null)
            {
                return null;
            }

            Object obj = srcobj;

            // Split property name to parts (propertyName could be hierarchical, like obj.subobj.subobj.property            
            string[] propertyNameParts = propertyName.Split('.');

            foreach (string part in propertyNameParts)
            {
                if (obj == null)
                {
                    return null;
                }

                if (!part.Contains("["))
                {
                    PropertyInfo info = obj.GetType().GetProperty(part);
                    if (info == null)
                    {
                        return null;
                    }

                    obj = info.GetValue(obj, null);
                }
                else
                {
                    // DataTable case
                    int index = part.IndexOf("[") + 1;
                    // index points just past the first '[', and tmprowIndex is everything from
                    // there up to the last character, so the segment must end with ']'. For
                    // Rows[2], index is 5, tempPart is Rows and tmprowIndex is 2.
                    string tempPart = part.Substring(0, index - 1);
                    int rowIndex;
                    string tmprowIndex = part.Substring(index, part.Length - index - 1);
                    // TryParse leaves rowIndex at 0 when the key is not an integer, such as a
                    // quoted dictionary key. Only the array and list branches use rowIndex.
                    int.TryParse(tmprowIndex, out rowIndex);

                    object innerObj;
                    // A segment that starts with '[' indexes the current object itself rather than
                    // one of its properties.
                    if (index == 1)
                    {
                        innerObj = obj;
                    }
                    else
                    {
                        PropertyInfo info = obj.GetType().GetProperty(tempPart);
                        if (info == null)
                        {
                            return null;
                        }
                        innerObj = info.GetValue(obj, null);
                    }

                    if (innerObj == null)
                        return null;

                    if (innerObj.GetType().IsArray)
                        obj = (innerObj as object[])[rowIndex];
                    else if (innerObj as IList != null)
                        obj = (innerObj as IList)[rowIndex];
                    else
                    {
                        // Objects that are not arrays or lists are indexed through their Item
                        // property with a string key. Surrounding single or double quotes are
                        // trimmed first, so ['key'] and ["key"] both pass key.
                        tmprowIndex = tmprowIndex.TrimStart(new char[] { '"', '\'' }).TrimEnd(new char[] { '"', '\'' });
                        PropertyInfo itemInfo = innerObj.GetType().GetProperty("Item");
                        obj = itemInfo.GetValue(innerObj, new object[] { tmprowIndex });
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Strips the using: prefix from variable references in the script and collects the referenced variable names.
        /// </summary>
        /// <param name="script"></param>
        /// <param name="usingVariables"></param>
        public static string RemoveUsingPrefix(string script, out HashSet<string> usingVariables, bool forPowershell = false)
        {
            // Names are compared ignoring case, so $using:Foo and $using:foo produce one entry.
            usingVariables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (forPowershell)
            {
                // PowerShell mode works from the parser's using expressions sorted by position.
                // The other mode relies on two regular expressions.
                var ast = GetUsingExpressionAsts(script);
                bool hasAst = ast != null && ast.Any();
                if (!hasAst)
                    return script;
                StringBuilder sb = null;

                //To avoid position overlap
                int currentIndex = 0;
                // currentIndex marks the end of the last replaced span. The script is rebuilt from
                // the text between one variable extent and the next, followed by each replacement,
                // which only works if the nodes come in ascending order.
                foreach (Ast item in ast)
                {
                    var usingAst = item as UsingExpressionAst;
                    if (usingAst != null)
                    {
                        VariableExpressionAst usingVariable = UsingExpressionAst.ExtractUsingVariable(usingAst);
                        if (usingVariable != null)
                        {
                            // The builder is created only once a variable is actually extracted.
                            // If none is, sb stays null and the original script is returned at the
                            // end.
                            if (sb == null)
                            {
                                sb = new StringBuilder();
                            }

                            string varName = usingVariable.VariablePath.UserPath;

                            if (!usingVariables.Contains(varName))
                                usingVariables.Add(varName);

                            varName = varName.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");

                            // A splatted reference keeps its @ sigil; any other reference gets $.
                            string replaced = (usingVariable.Splatted ? "@" : "$") + varName;
                            // These offsets come from parsing a copy in which every single quote
                            // became a space. Because the length is unchanged, they still line up
                            // with this original script.
                            sb.Append(script.Substring(currentIndex, usingVariable.Extent.StartOffset - currentIndex));
                            sb.Append(replaced);
                            currentIndex = usingVariable.Extent.EndOffset;
                        }
                    }
                }

                if (sb != null)
                {
                    // Appends the text after the last replaced variable.
                    sb.Append(script.Substring(currentIndex));
                    return sb.ToString();
                }
            }
            else
            {
                var ast = GetUsingExpressions(script);
                bool hasAst = ast != null && ast.Any();
                if (!hasAst)
                    return script;
                foreach (UsingExpressionVariable item in ast)
                {

                    // foreach of the member, strip out using: then replace any [, ., or ] chars

                    if (!usingVariables.Contains(item.VariableName))
                        usingVariables.Add(item.VariableName);

                    string varName = item.VariableName.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");

                    string replaced = "$" + varName;
                    // string.Replace changes every occurrence of the matched text, so a reference
                    // repeated in the script is rewritten by the first item that names it.
                    script = script.Replace(item.Expression, replaced);
                }
                return script;
            }
            // Reached only in PowerShell mode when no using expression yields a variable.
            return script;
        }

        /// <summary>
        /// Replaces the references to the given using variables in the script with their values from the activity context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="inputScript"></param>
        /// <param name="decryptGVPasswords">If true will decrypt global variable and attribute passwords.</param>
        public static string ReplaceUsingVariablesWithValues(NativeActivityContext context, string inputScript, HashSet<string> usingVariables, bool decryptGVPasswords = false)
        {
            List<string> keysNotFound = new List<string>();
            foreach (string item in usingVariables)
            {
                try
                {
                    try
                    {
                        object val = context.DataContext.GetProperties()[item].GetValue(context.DataContext);

                        // A null value skips this conversion and is substituted as empty text.
                        // Arrays and lists are joined with newlines, and each element must be a
                        // string. Ints and doubles keep their value for ToString. Any other object
                        // is read through a Values property that must yield strings.
                        if (val?.GetType().IsAssignableFrom(typeof(string)) == false)
                        {
                            if (val?.GetType().IsArray == true)
                            {
                                var vals = val as object[];
                                val = (string.Join(Environment.NewLine, vals.Cast<string>()));
                            }
                            else if (val?.GetType() == typeof(int))
                            {
                                val = (int)val;
                            }
                            else if (val?.GetType() == typeof(double))
                            {
                                val = (double)val;
                            }
                            else if (val as IList != null)
                            {
                                IList vals = val as IList;
                                val = (string.Join(Environment.NewLine, vals.Cast<string>()));
                            }
                            else
                                val = string.Join(Environment.NewLine, val.GetType().GetProperty("Values").GetValue(val) as IEnumerable<string>);
                        }

                        // With decryptGVPasswords set, a name matching a password global variable
                        // (GV_ plus its name) or a password attribute (GVA_, the variable name, an
                        // underscore and the attribute name, e.g. GVA_Db_Pwd) is decrypted with
                        // TripleDES, using the key from Globals, before substitution.
                        if (decryptGVPasswords)
                        {
                            if(item.StartsWith("GV_") ||
                                item.StartsWith("GVA_"))
                            {
                                if(RALVIDORActivityBase.GlobalVariables.Any(x=>
                                (x.Type == GlobalVariableType.Password && "GV_" + x.Name == item) ||
                                x.Attributes.Any(a=>a.Type == GlobalVariableType.Password && ("GVA_" + x.Name + "_" + a.Name) == item)))
                                {
                                    var strVal = val?.ToString() ?? "";
                                    string pass = Decrypt.TripleDES(strVal, Globals.GetString(Globals.lsb));
                                    inputScript = inputScript.Replace("$" + item, pass);
                                    continue;
                                }
                            }
                        }
                        // This direct path looks for $name unmangled, which matches the rewritten
                        // script for names that contain none of the characters RemoveUsingPrefix
                        // replaces.
                        inputScript = inputScript.Replace("$" + item, val?.ToString() ?? "");
                        continue;
                    }
                    catch { }
                    // if getting the value for the variable failed, lets try to calculate the property path/indexes
                    string temp = item.Split(new char[] { '[' }).First().Split('.').First();
                    object replVal = GetPropertyValue(context.DataContext.GetProperties()[temp].GetValue(context.DataContext), item.Substring(item.IndexOf(temp) + temp.Length));


                    // Same conversion as above, but without the int and double cases, which
                    // ToString covers anyway.
                    if (replVal?.GetType().IsAssignableFrom(typeof(string)) == false)
                    {
                        if (replVal?.GetType().IsArray == true)
                        {
                            var vals = replVal as object[];
                            replVal = string.Join(Environment.NewLine, vals.Cast<string>());
                        }
                        else if (replVal as IList != null)
                        {
                            IList vals = replVal as IList;
                            replVal = string.Join(Environment.NewLine, vals.Cast<string>());
                        }
                        else
                            replVal = string.Join(Environment.NewLine, replVal.GetType().GetProperty("Values").GetValue(replVal) as IEnumerable<string>);
                    }
                    // Here the placeholder is the mangled form written by RemoveUsingPrefix, so
                    // list[1] is searched for as $list_po_1_pc_.
                    string replItem = item.Replace("[", "_po_").Replace(".", "_d_").Replace("]", "_pc_").Replace("\"", "_dq_").Replace("'", "_q_");
                    inputScript = inputScript.Replace("$" + replItem, replVal != null ? replVal.ToString() : "");
                }
                catch
                {
                    keysNotFound.Add(item);
                    continue;
                }
            }
            // Every unresolved name is reported together, and only after the others have been
            // substituted.
            if (keysNotFound.Any())
                throw new Exception("The following variables could not be resolved: " + string.Join(", ", keysNotFound));
            return inputScript;
        }

        /// <summary>
        /// Parses the script as PowerShell and gets all using expressions, ordered by their position.
        /// </summary>
        /// <param name="script"></param>
        /// <returns>The using expression nodes of the parsed script.</returns>
        private static IEnumerable<Ast> GetUsingExpressionAsts(string script)
        {
            if (string.IsNullOrEmpty(script))
            {
                return null;
            }
            // Single quotes become spaces, so quoted text is parsed as code and any $using: inside
            // it is found too. The length stays the same, so the extents still index the caller's
            // original script.
            script = script.Replace("'", " ");
            Token[] tokens;
            ParseError[] errors;

            Ast ast = Parser.ParseInput(script, out tokens, out errors);

            List<Ast> asts = ast.FindAll(node => node is UsingExpressionAst, true).ToList();

            // Sorting by start offset gives the ascending order that RemoveUsingPrefix needs to
            // rebuild the script piece by piece.
            if (asts.Count > 1)
                return asts.OrderBy(a => a.Extent.StartOffset);
            return asts;
        }

        /// <summary>
        /// Gets all using expressions to match regex <c>\$using:(?&lt;varName&gt;([a-zA-Z0-9_])*)</c> or <c>\${using:(?&lt;varName&gt;([^}])*)}</c>.
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        private static IEnumerable<UsingExpressionVariable> GetUsingExpressions(string script)
        {
            List<UsingExpressionVariable> exprs = new List<UsingExpressionVariable>();

            if (string.IsNullOrEmpty(script))
            {
                return null;
            }

            MatchCollection matches = Regex.Matches(script, "\\$using:(?<varName>([a-zA-Z0-9_])*)");
            MatchCollection matches2 = Regex.Matches(script, "\\${using:(?<varName>([^}])*)}");

            foreach (Match match in matches)
            {
                if (!string.IsNullOrWhiteSpace(match.Groups["varName"].Value))
                    exprs.Add(new UsingExpressionVariable(match.Groups["varName"].Value, match.Value, match.Index, match.Length));
            }

            foreach (Match match in matches2)
            {
                if (!string.IsNullOrWhiteSpace(match.Groups["varName"].Value))
                    exprs.Add(new UsingExpressionVariable(match.Groups["varName"].Value, match.Value, match.Index, match.Length));
            }

            return exprs.OrderBy(x => x.StartIndex);
        }
        /// <summary>
        /// Reads the editor's live text. Within this class, CommandValue is only copied into the
        /// editor on load and never updated from it.
        /// </summary>
        internal string GetCommand()
        {
            return txt_Command.Text;
        }

        public InlineScriptDialog(ModelItem activityModelItem)
        {
            _activityModelItem = activityModelItem;
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;

            InitializeComponent();
            // Attached after InitializeComponent, once txt_Command exists.
            txt_Command.TextArea.TextEntering += TextArea_TextEntering;

            this.Activate();
        }

        void TextArea_TextEntering(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Nothing is committed unless a completion popup is open.
            if (e.Text.Length > 0 && completionWindow != null)
            {
                if (!char.IsLetterOrDigit(e.Text[0]))
                {
                    // Whenever a non-letter is typed while the completion window is open,
                    // insert the currently selected element.
                    completionWindow.CompletionList.RequestInsertion(e);
                }
            }
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK does not copy the editor text into CommandValue; the edited text is available
            // through GetCommand.
            this.DialogResult = true;
            this.Close();
        }

        public string CommandValue { get; set; }

        /// <summary>
        /// CommandValue must be set before the window loads, because this is the only place it is
        /// copied into the editor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.txt_Command.Text = this.CommandValue;
        }

        private void uiLanguageCmb_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The selected ComboBoxItem's content text chooses the highlighting. Null content
            // falls through to the default case, which removes highlighting.
            System.Windows.Controls.ComboBoxItem selectedItem = (System.Windows.Controls.ComboBoxItem)uiLanguageCmb.SelectedItem;
            string item = "";
            if (selectedItem.Content != null)
                item = selectedItem.Content.ToString();
            else
                item = "";
            switch (item)
            {
                case "Bash Script":

                    // Bash and PowerShell highlighting come from XSHD files embedded in this
                    // assembly. The resource name must match the embedded file's full name, or
                    // GetManifestResourceStream returns null.
                    var assembly = Assembly.GetExecutingAssembly();
                    var resourceName = "RALVIDOR.Flowster.Common.BashScript.xshd";

                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XmlTextReader xshdReader = new XmlTextReader(reader);
                        txt_Command.SyntaxHighlighting = HighlightingLoader.Load(xshdReader, HighlightingManager.Instance);
                        xshdReader.Close();
                    }

                    break;
                case "Powershell":
                    var assembly2 = Assembly.GetExecutingAssembly();
                    var resourceName2 = "RALVIDOR.Flowster.Common.PowerShell.xshd";

                    using (Stream stream = assembly2.GetManifestResourceStream(resourceName2))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XmlTextReader xshdReader = new XmlTextReader(reader);
                        txt_Command.SyntaxHighlighting = HighlightingLoader.Load(xshdReader, HighlightingManager.Instance);
                        xshdReader.Close();
                    }
                    break;
                case "HTML":
                    // The remaining languages use AvalonEdit's built-in definitions, looked up by
                    // the same text the combo box shows.
                    txt_Command.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(item);
                    break;
                case "JavaScript":
                    txt_Command.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(item);
                    break;
                case "VB":
                    txt_Command.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(item);
                    break;
                case "XML":
                    txt_Command.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(item);
                    break;
                case "C#":
                    txt_Command.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(item);
                    break;
                default:
                    txt_Command.SyntaxHighlighting = null;
                    break;
            }
        }

        private void Btn_insertQB_Click(object sender, RoutedEventArgs e)
        {
            this.txt_Command.Focus();

            // Each click builds a new completion window at the caret with one entry per
            // DropdownValues item of the activity. The model item is passed to each entry.
            completionWindow = new CompletionWindow(txt_Command.TextArea);

            IList<ICompletionData> data = completionWindow.CompletionList.CompletionData;

            _ralvidorBase.DropdownValues.ForEach(x =>
            {
                CustomCompletionData completionData = new CustomCompletionData(x, _activityModelItem);
                data.Add(completionData);
            });

            completionWindow.Show();
            // Clearing the field on close stops TextArea_TextEntering from committing into a
            // window that is gone.
            completionWindow.Closed += (a, i) =>
            {
                completionWindow = null;
            };
        }
    }
}
