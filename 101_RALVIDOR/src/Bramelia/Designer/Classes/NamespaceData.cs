/*
 * Wraps one namespace name; ToString returns it, so lists display the bare name.
 */
namespace RALVIDOR.Flowster.Designer.Classes
{
    public class NamespaceData
    {
        #region Properties

        public string Namespace
        {
            get; set;
        }

        public override string ToString()
        {
            return Namespace;
        }
        #endregion
    }
}
