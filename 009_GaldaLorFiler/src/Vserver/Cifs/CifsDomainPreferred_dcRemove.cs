namespace GaldaLor.Filer.Vserver.Cifs
{
    using System = global::System;
    /// <summary>
    ///<para></para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-domain-preferred-dc-remove")]
    public partial class CifsDomainPreferredDcRemove : NaApi<CifsDomainPreferredDcRemoveResult>
    {
        private string DomainField;
        private string[] PreferredDcField;
        /// <summary>
        ///<para>
        ///Specifies the fully qualified name of the Windows Domain whose list of preferred Domain Controllers will have <preferred-dc>
        /// removed from it.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("domain")]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                // A null value leaves domain out of the request; nothing in this class checks it.
                this.DomainField = value;
            }
        }

        /// <summary>
        ///<para>Specifies a Domain Controller that should be removed from the
        ///list of preferred Domain Controllers for the Windows domain specified
        ///by <domain>
        /// element.
        ///</para>
        ///</summary>
        [System.Xml.Serialization.XmlArrayAttribute("preferred-dc")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] PreferredDc
        {
            get
            {
                // Written as <preferred-dc> wrapping one <string> element per entry. A null array
                // omits the wrapper, and an empty array writes an empty <preferred-dc/>.
                return this.PreferredDcField;
            }
            set
            {
                this.PreferredDcField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class CifsDomainPreferredDcRemoveResult : ApiResult
    {
    }
}
