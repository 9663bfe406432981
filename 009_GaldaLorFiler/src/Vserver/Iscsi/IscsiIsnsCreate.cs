/*
 * Create request rooted at iscsi-isns-create with an address string and two optional bool?
 * switches gated by Specified flags, paired with IscsiIsnsCreateResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-isns-create")] 
    public partial class IscsiIsnsCreate : NaApi<IscsiIsnsCreateResult>
    { 
        private bool? ForceField;
        /// <summary>
        /// False by default, so force is omitted until the Force setter runs. XmlSerializer also
        /// sets it when reading a force element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        /// <summary>
        /// IsnsIpAddr is a plain string with no flag; null omits isns-ip-addr.
        /// </summary>
        private string IsnsIpAddrField;
        private bool? StartField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartSpecified;
        #region Force
        [XmlElementAttribute("force")] 
        public bool? Force 
        {
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
                // Assigning Force = false still sends force, because the flag tracks assignment,
                // not the value.
                this.ForceSpecified = true;
            }
        }
        #endregion

        #region IsnsIpAddr
        [XmlElementAttribute("isns-ip-addr")] 
        public string IsnsIpAddr 
        {
            get
            {
                return this.IsnsIpAddrField;
            }
            set
            {
                this.IsnsIpAddrField = value;
            }
        }
        #endregion

        #region Start
        [XmlElementAttribute("start")] 
        public bool? Start 
        {
            get
            {
                return this.StartField;
            }
            set
            {
                this.StartField = value;
                this.StartSpecified = true;
            }
        }
        #endregion
    }
}
