/*
 * Plain data holder pairing a word with a type string, both backed by private fields and
 * unchecked.
 */
namespace RALVIDOR.Flowster.Designer.Classes
{
    public class DesignerLanguage
    {
        #region Properties

        private string _type;
        private string _word;

        public string Word { get { return _word; } set { _word = value; } }
        public string Type { get { return _type; } set { _type = value; } }

        #endregion
    }
}
