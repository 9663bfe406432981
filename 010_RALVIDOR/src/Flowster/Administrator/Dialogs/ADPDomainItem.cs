/*
 * Holds one entry's display text, value and default flag, each property wrapping its own field.
 */
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public class ADPDomainItem
    {
        public string m_sValue = "";
        public bool m_bIsDefault ;
        public string Display { get { return m_sDisplay; } set { m_sDisplay = value; } }
        public string Value { get { return m_sValue; } set { m_sValue = value; } }
        public bool IsDefault { get { return m_bIsDefault; } set { m_bIsDefault = value; } }
        /// <summary>
        /// Starts empty, so Display reads "" until set.
        /// </summary>
        string m_sDisplay = "";
    }
}
