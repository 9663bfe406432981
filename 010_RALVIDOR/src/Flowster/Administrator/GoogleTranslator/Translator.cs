// Stand-in for the online translation service the Administrator's automatic translation of new
// phrases calls (GlobalData.autoTranslate): no translation service is reachable here, so the
// translator reports that in Error and leaves the text untranslated, and LMC then keeps the
// English text, as it does whenever the service fails.
using System;

namespace RALVIDOR.Flowster.Administrator.GoogleTranslator
{
    public class Translator
    {
        public Translator()
        {
            Error = new InvalidOperationException("No online translation service is available.");
        }

        /// <summary>The reason the last translation could not be made, or null.</summary>
        public Exception Error { get; private set; }

        public string Translate(string sourceText, string sourceLanguage, string targetLanguage)
        {
            return sourceText;
        }
    }
}
