/*
 * Groups the initiators logged in on one adapter, an adapter name plus an array of
 * connected-initiator records, mapped to the fcp-adapter-initiators-info element.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Fcp
{
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("fcp-adapter-initiators-info")]
    public partial class FcpAdapterInitiatorsInfo : NaSerializable
    {
        /// <summary>
        /// Adapter name sent as the adapter element; null leaves it out.
        /// </summary>
        private string AdapterField;
        /// <summary>
        /// Serialized as an fcp-connected-initiators wrapper with one fcp-connected-initiator-info
        /// child per entry; null omits the wrapper, while an empty array writes it with no
        /// children.
        /// </summary>
        private FcpConnectedInitiatorInfo[] FcpConnectedInitiatorsField;
        #region Properties
        /// <summary>
        /// <para>Adapter where initiators are logged in.</para>
        /// </summary>
        [XmlElement("adapter")]
        public string Adapter 
        { 
            get { return this.AdapterField; }
            set 
            { 
                this.AdapterField = value;
            } 
        }

        /// <summary>
        /// <para>An array of connected initiators.</para>
        /// </summary>
        [XmlArray("fcp-connected-initiators")]
        [XmlArrayItem("fcp-connected-initiator-info")]
        public FcpConnectedInitiatorInfo[] FcpConnectedInitiators 
        { 
            get { return this.FcpConnectedInitiatorsField; }
            set 
            { 
                this.FcpConnectedInitiatorsField = value;
            } 
        }
        #endregion
    }
}
