namespace GaldaLor.Filer.Vserver.Quota
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Quota;

    /// <summary>
    /// Obtains the status of quota on the specified volume on the admin Vserver. 
    /// <p> Implements WSDL: 8.3P1.filer/vserver.summary creation version of: quota-status</summary>
    [XmlRoot("quota-status")]
    public partial class QuotaStatus : NaApi<QuotaStatusResult>
    {
        private string VolumeField;
        
        /// <summary>
        /// Name of the flexible volume to provide quota status and activation state as reported by the system. 
        /// <p>Attributes: required-for-create, modifiable</summary>
        [XmlElement("volume")]
        public string Volume
        {
            get
            {
                // Volume is the only input. A null value omits the element, so the request reaches
                // the server without the required volume name.
                return VolumeField;
            }
            set
            {
                VolumeField = value;
            }
        }
    }
}
