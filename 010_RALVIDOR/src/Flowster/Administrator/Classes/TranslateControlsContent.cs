using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// Puts the current language's text on buttons and labels: the given English text, or else the
    /// control's own text content, is looked up as an LMC phrase.
    /// </summary>
    internal static class TranslateControlsContent
    {
        public static void TranslateButtonContent(ContentControl button, string text = null)
        {
            TranslateContent(button, text);
        }

        public static void TranslateLabelContent(ContentControl label, string text = null)
        {
            TranslateContent(label, text);
        }

        private static void TranslateContent(ContentControl control, string text)
        {
            if (control == null)
            {
                return;
            }
            string phrase = text ?? control.Content as string;
            if (string.IsNullOrEmpty(phrase))
            {
                return;
            }
            control.Content = LMC.Phrase[phrase];
        }
    }
}
