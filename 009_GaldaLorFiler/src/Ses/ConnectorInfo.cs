using System.Collections.Generic;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Ses
{
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("connector-info")]
    public partial class ConnectorInfo : NaSerializable
    {
        private SasConnectorInfo[] SasConnectorListField;
        #region Properties
        /// <summary>
        /// <para>List of SAS connectors to which the dongle is connected.</para>
        /// </summary>
        [XmlArray("sas-connector-list")]
        [XmlArrayItem("sas-connector-info")]
        public SasConnectorInfo[] SasConnectorList 
        { 
            get { return this.SasConnectorListField; }
            set 
            { 
                // Entries map to sas-connector-info items inside sas-connector-list. Null and
                // empty arrays are both stored as given.
                this.SasConnectorListField = value;
            } 
        }
        #endregion
    }
}
