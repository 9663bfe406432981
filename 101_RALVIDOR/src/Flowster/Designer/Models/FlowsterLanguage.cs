/*
 * Pairs a word with a type string through two plain get/set properties over private fields.
 */
namespace RALVIDOR.Flowster.Designer.Models
{
    public class FlowsterLanguage
    {
        private string _type;
        private string _word;

        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
