using GaldaLor;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Lun
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "lun-import". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("lun-import-start")]
    public class LunImportStart : NaApi<LunImportStartResult>
    {
        
        
        /// <summary>
        /// Both inputs are strings. A null Path or Vserver writes no element, and nothing here
        /// checks either value before the request is built.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// The paired result declares no members, so any reply content under results is dropped on
        /// deserialization.
        /// </summary>
        private string VserverField;
        
        [XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    /// The result returned by calling the ExecuteNoIteration() method or in an iteration
    /// </summary>
    [XmlRoot("results")]
    public class LunImportStartResult : ApiResult
    {
    }
}
