/*
 * A plain holder pairing two strings, Word and Type, with backing fields and no checks.
 */
namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class FlowsterLanguage
    {
        private string _type;
        private string _word;

        public string Word { get { return _word; } set { _word = value; } }
        public string Type { get { return _type; } set { _type = value; } }
    }
}
