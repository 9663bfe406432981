/*
 * Holds an enum whose member names, "False" and "True", ConnectToSQL compares against Persistable.
 */
namespace SampleActivityLibrary.Classes.Editors
{
    public class TrueFalseWithoutTextBoxEditor
    {
        public enum TrueFalse
        {
            False,
            True
        }
    }
}
