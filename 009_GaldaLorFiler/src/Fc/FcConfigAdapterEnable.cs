using System.Xml.Serialization;


namespace GaldaLor.Filer.Fc {
    /// <summary>
    /// Enables the specified adapter and brings it online.
    /// </summary>
    [XmlRoot("fc-config-adapter-enable")]
    public partial class FcConfigAdapterEnable : NaApi<FcConfigAdapterEnableResult> {
        
        
        /// <summary>
        /// Adapter to enable and bring online. Null omits &lt;adapter-name&gt; from the request.
        /// </summary>
        private string AdapterNameField;
        
        /// <summary>
        /// Name of the adapter whose state is to be modified.
        /// </summary>
        [XmlElement("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }
    }
}
