using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Gpo
{
    /// <summary>
    /// <b>gpo-modify</b> is an API to modify GPO configurations.
    /// </summary>
    [XmlRoot("gpo-modify")]
    public partial class GpoModify : NaApi<GpoModifyResult>
    {
        private bool IsGpoEnabledField;
        /// <summary>
        /// This parameter specifies whether the Resultant Set of Policy
        /// ("RSoP") is to be calculated and applied. 
        /// </summary>
        [XmlElement("is-gpo-enabled")]
        public bool IsGpoEnabled
        {
            // Not nullable, so it has no unset state: a new request holds false, meaning RSoP off,
            // until true is assigned.
            get { return IsGpoEnabledField; }
            set { IsGpoEnabledField = value; }
        }
    }
}
