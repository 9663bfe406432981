namespace GaldaLor.Filer.Cluster.Cf
{
    /// <summary>
    /// Get the status of HW-assisted takeover in systems without PCIe backplane.
    /// This API is not supported on FAS3240/FAS3270 systems.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("cf-hwassist-status")]
    public class CfHwassistStatus : GaldaLor.NaApi<CfHwassistStatusResult>
    {

        /// <summary>
        /// Node whose HW-assisted takeover status is read. A null value writes no node element.
        /// </summary>
        private string NodeField;

        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
    }
}
