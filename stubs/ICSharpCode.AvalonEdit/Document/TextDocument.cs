// Stand-in for AvalonEdit's document model: offsets into the text of the TextArea.
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Document
{
    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
        int EndOffset { get; }
    }

    public class TextSegment : ISegment
    {
        public int StartOffset { get; set; }
        public int Length { get; set; }
        public int Offset { get { return StartOffset; } }
        public int EndOffset { get { return StartOffset + Length; } }
    }

    public class TextDocument
    {
        private readonly TextArea _textArea;

        internal TextDocument(TextArea textArea)
        {
            _textArea = textArea;
        }

        public string Text
        {
            get { return _textArea.Text; }
            set { _textArea.Text = value; }
        }

        public string GetText(int offset, int length)
        {
            return _textArea.Text.Substring(offset, length);
        }

        public void Replace(int offset, int length, string text)
        {
            _textArea.Text = _textArea.Text.Remove(offset, length).Insert(offset, text);
            _textArea.CaretIndex = offset + text.Length;
        }

        public void Replace(ISegment segment, string text)
        {
            Replace(segment.Offset, segment.Length, text);
        }
    }
}
