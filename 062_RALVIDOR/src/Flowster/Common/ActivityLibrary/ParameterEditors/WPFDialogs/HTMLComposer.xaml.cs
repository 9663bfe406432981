/*
 * Modal HTML editor that hosts a Windows Forms WebBrowser in design mode and gives it toolbar
 * buttons. Each button issues a document ExecCommand: bold, italic, clipboard, undo/redo, colour,
 * font name and size. A combo box of completion entries, built from the activity's dropdown
 * values, can insert `${using:...}` placeholders. On OK, Result holds the edited markup. On
 * Cancel, Result holds the message the window was opened with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using mshtml;
using System.Windows.Forms;
using System.Activities.Presentation.Model;
using System.Drawing.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using ICSharpCode.AvalonEdit.CodeCompletion;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for HTMLComposer.xaml
    /// </summary>
    public partial class HTMLComposer : Window
    {
        /// <summary>
        /// DOM of the blank document, kept so design mode and contentEditable can be set on it.
        /// </summary>
        private IHTMLDocument2 _doc;
        private string _result = string.Empty;
        private string _initialMessage = string.Empty;
        private ColorDialog _colorDialog = new ColorDialog();
        private ModelItem _activityModelItem;
        private RALVIDORActivityBase _ralvidorBase;

        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public HTMLComposer(ModelItem activityModelItem, string initialMessage)
        {
            _activityModelItem = activityModelItem;

            // The model item's current value is expected to be a RALVIDORActivityBase. Its
            // DropdownValues feed the quick-binding list.
            _ralvidorBase = _activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;



            InitializeComponent();

            cb_quickBinding.ItemsSource = _ralvidorBase.DropdownValues.Select(x => new CustomCompletionData(x, _activityModelItem));

            Activate();

            _initialMessage = initialMessage;

            // An empty document is loaded first so that Document and its DomDocument exist before
            // design mode is switched on. The real message is loaded only after that.
            ui_HTMLeditor.DocumentText = string.Empty;
            _doc = ui_HTMLeditor.Document.DomDocument as IHTMLDocument2;
            _doc.designMode = "On";
            ui_HTMLeditor.DocumentText = initialMessage;

            InstalledFontCollection installedFonts = new InstalledFontCollection();
            System.Collections.Generic.List<string> fonts = new System.Collections.Generic.List<string>();
            foreach (System.Drawing.FontFamily font in installedFonts.Families)
            {
                fonts.Add(font.Name);
            }
            ui_fontList.ItemsSource = fonts;
            ui_fontList.SelectedIndex = 0;
            // The seven sizes line up with the HTML font sizes 1 to 7 through
            // ui_fontSize_SelectionChanged. Index 2 selects "12pt".
            ui_fontSize.ItemsSource = new object[] { "8pt", "10pt", "12pt", "14pt", "18pt", "24pt", "36pt" };
            ui_fontSize.SelectedIndex = 2;
            ui_HTMLeditor.Document.ExecCommand("FontName", false, ui_fontList.SelectedItem);
            ui_HTMLeditor.Document.ExecCommand("FontSize", false, ui_fontSize.SelectedItem);
        }

        private void ui_button_bold_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("Bold", false, null);
        }

        private void ui_button_italic_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("Italic", false, null);
        }

        private void ui_button_copy_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("Copy", false, null);
        }

        private void ui_button_paste_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("Paste", false, null);
        }

        private void ui_button_colors_Click(object sender, RoutedEventArgs e)
        {
            if (_colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ui_HTMLeditor.Document.ExecCommand("ForeColor", false, System.Drawing.ColorTranslator.ToHtml(_colorDialog.Color));
            }
        }

        private void ui_button_cut_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("Cut", false, null);
        }

        private void ui_button_undo_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("Undo", false, null);
        }

        private void ui_button_redo_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("Redo", false, null);
        }

        /// <summary>
        /// Runs when the message load finishes and makes the body editable on the loaded page, then
        /// gives the editor focus.
        /// </summary>
        private void ui_HTMLeditor_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            _doc.body.setAttribute("contentEditable", "true");
            ui_HTMLeditor.Focus();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            // Body.Parent is the html element. Its InnerHtml holds head and body but not the
            // enclosing html tag.
            _result = ui_HTMLeditor.Document.Body.Parent.InnerHtml;
            DialogResult = true;
            Close();
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Restores the opening text so a caller that reads Result after Cancel gets the
            // message unchanged.
            _result = _initialMessage;
            DialogResult = false;
            Close();
        }

        private void ui_fontList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ui_HTMLeditor.Document.ExecCommand("FontName", false, ui_fontList.SelectedItem as string);
        }

        private void ui_fontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Passes the 1-based list position, not the "pt" text. For example, "24pt" at index 5
            // is sent as "6".
            ui_HTMLeditor.Document.ExecCommand("FontSize", false, (ui_fontSize.SelectedIndex + 1).ToString());
        }

        /// <summary>
        /// Builds `${using:&lt;Text&gt;}` from the selected completion entry and inserts it by
        /// copying it to the system clipboard and pasting. Whatever the clipboard held before is
        /// replaced.
        /// </summary>
        private void Btn_insertQB_Click(object sender, RoutedEventArgs e)
        {
            ui_HTMLeditor.Focus();
            CustomCompletionData datum = cb_quickBinding.SelectedItem as CustomCompletionData;
            datum.Complete(null, (ICSharpCode.AvalonEdit.Document.ISegment)null, (EventArgs)null);
            System.Windows.Clipboard.SetText("${using:" + datum.Text + "}");
            ui_HTMLeditor.Document.ExecCommand("Paste", false, "${using:" + datum.Text + "}");
        }

        private void Cb_quickBinding_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The insert button is enabled once any selection change happens while the list has
            // items. Nothing here disables it again.
            if (cb_quickBinding.Items.Count > 0)
            {
                btn_insertQB.IsEnabled = true;
            }
        }
    }
}
