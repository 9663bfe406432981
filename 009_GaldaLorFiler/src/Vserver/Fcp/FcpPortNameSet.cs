/*
 * Request serialized under the root element fcp-port-name-set with two optional string elements;
 * its base type's argument pairs it with FcpPortNameSetResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
    [XmlRoot("fcp-port-name-set")] 
    public partial class FcpPortNameSet : NaApi<FcpPortNameSetResult>
    { 
        private string FcpAdapterField;
        private string PortNameField;
        #region FcpAdapter
        /// <summary>
        /// XmlSerializer leaves fcp-adapter out when FcpAdapter is null, so an unset adapter sends
        /// no element.
        /// </summary>
        [XmlElementAttribute("fcp-adapter")] 
        public string FcpAdapter 
        {
            get
            {
                return this.FcpAdapterField;
            }
            set
            {
                this.FcpAdapterField = value;
            }
        }
        #endregion

        #region PortName
        /// <summary>
        /// Written as port-name, and a null value is omitted.
        /// </summary>
        [XmlElementAttribute("port-name")] 
        public string PortName 
        {
            get
            {
                return this.PortNameField;
            }
            set
            {
                this.PortNameField = value;
            }
        }
        #endregion
    }
}
