// Stand-in for AvalonEdit's TextArea: a multi-line TextBox whose Document edits its text and which
// raises TextEntering before typed text goes in.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Editing
{
    public class TextArea : TextBox
    {
        public TextArea()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            Document = new TextDocument(this);
        }

        public TextDocument Document { get; private set; }

        public event TextCompositionEventHandler TextEntering;

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            TextEntering?.Invoke(this, e);
            if (!e.Handled)
                base.OnPreviewTextInput(e);
        }
    }
}
