// Stand-in for AvalonEdit's TextEditor: a plain WPF text box (no syntax colouring or line numbers
// are drawn; the chosen highlighting is kept in SyntaxHighlighting).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : ContentControl
    {
        public TextEditor()
        {
            TextArea = new TextArea();
            TextArea.TextChanged += (sender, e) => TextChanged?.Invoke(this, EventArgs.Empty);
            Content = TextArea;
        }

        /// <summary>Raised on every change of the text, typed or set from code.</summary>
        public event EventHandler TextChanged;

        /// <summary>The caret's offset where nothing is selected, else the selection's start.</summary>
        public int SelectionStart
        {
            get { return TextArea.SelectionStart; }
            set { TextArea.SelectionStart = value; }
        }

        public TextArea TextArea { get; private set; }

        public string Text
        {
            get { return TextArea.Text; }
            set { TextArea.Text = value ?? string.Empty; }
        }

        public bool ShowLineNumbers { get; set; }

        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return TextArea.HorizontalScrollBarVisibility; }
            set { TextArea.HorizontalScrollBarVisibility = value; }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return TextArea.VerticalScrollBarVisibility; }
            set { TextArea.VerticalScrollBarVisibility = value; }
        }
    }
}
