// Stand-in for AvalonEdit's completion pop-up: a small window listing ICompletionData entries;
// choosing one (Enter, double click, or RequestInsertion) completes at the caret and closes it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    public interface ICompletionData
    {
        ImageSource Image { get; }
        string Text { get; }
        object Content { get; }
        object Description { get; }
        double Priority { get; }
        void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
    }

    public class CompletionList : ListBox
    {
        private readonly ObservableCollection<ICompletionData> _data = new ObservableCollection<ICompletionData>();

        public CompletionList()
        {
            ItemsSource = _data;
            DisplayMemberPath = "Content";
        }

        public IList<ICompletionData> CompletionData { get { return _data; } }

        public event EventHandler InsertionRequested;

        public void RequestInsertion(EventArgs e)
        {
            InsertionRequested?.Invoke(this, e);
        }
    }

    public class CompletionWindow : Window
    {
        private readonly TextArea _textArea;
        private readonly int _startOffset;

        public CompletionWindow(TextArea textArea)
        {
            _textArea = textArea;
            _startOffset = textArea.CaretIndex;
            CompletionList = new CompletionList();
            Content = CompletionList;
            Width = 250;
            Height = 200;
            WindowStyle = WindowStyle.ToolWindow;
            ShowInTaskbar = false;
            Owner = Window.GetWindow(textArea);
            CompletionList.InsertionRequested += (s, e) => Insert(e);
            CompletionList.MouseDoubleClick += (s, e) => Insert(e);
            CompletionList.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter) Insert(e);
                else if (e.Key == Key.Escape) Close();
            };
        }

        public CompletionList CompletionList { get; private set; }

        private void Insert(EventArgs e)
        {
            var item = CompletionList.SelectedItem as ICompletionData;
            if (item != null)
            {
                int end = Math.Max(_startOffset, _textArea.CaretIndex);
                item.Complete(_textArea, new TextSegment { StartOffset = _startOffset, Length = end - _startOffset }, e);
            }
            Close();
        }
    }
}
