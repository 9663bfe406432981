namespace GaldaLor.Filer.Portset
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Remove a port from an existing portset.
    ///</summary>
    
    [XmlRoot("portset-remove")]
    public partial class PortsetRemove: NaApi<PortsetRemoveResult>
    {
        private string PortsetNameField;
        private string PortsetPortNameField;
        /// <summary>
        ///Name of an existing portset.
        ///</summary>
        
        [XmlElement("portset-name")]
        public string PortsetName
        {
            // The portset must already exist, because this request removes a port and does not
            // create a set.
            get { return PortsetNameField; }
            set { PortsetNameField = value; }
        }
        /// <summary>
        ///	Name of the port to remove from the portset. This must be 
        ///   either a logical interface, interface group, or VIF name.
        /// </summary>
        
        [XmlElement("portset-port-name")]
        public string PortsetPortName
        {
            // The string is not checked here against the accepted kinds of port name, and it is
            // sent unchanged.
            get { return PortsetPortNameField; }
            set { PortsetPortNameField = value; }
        }
    }
}
