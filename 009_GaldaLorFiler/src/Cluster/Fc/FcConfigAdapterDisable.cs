using GaldaLor;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Fc
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "fc-config". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("fc-config-adapter-disable")]
    public class FcConfigAdapterDisable : NaApi<FcConfigAdapterDisableResult>
    {
        
        
        /// <summary>
        /// Both inputs are strings. A null AdapterName or NodeName writes no element, and nothing
        /// here checks either before the request is built.
        /// </summary>
        private string AdapterNameField;
        
        /// <summary>
        /// The paired result type has no members, so whatever comes back under results is dropped
        /// on deserialization.
        /// </summary>
        private string NodeNameField;
        
        [XmlElement("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }
        
        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
    }
    
    /// <summary>
    /// The result returned by calling the ExecuteNoIteration() method or in an iteration
    /// </summary>
    [XmlRoot("results")]
    public class FcConfigAdapterDisableResult : ApiResult
    {
    }
}
