/*
 * Wraps one interface name in an interface-info element for XML serialization.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Ipspace
{
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("interface-info")]
    public partial class InterfaceInfo : NaSerializable
    {
        /// <summary>
        /// Name text for the interface element; no check is applied, and null leaves the element
        /// out.
        /// </summary>
        private string InterfaceField;
        #region Properties
        /// <summary>
        /// <para>Name of the interface.</para>
        /// </summary>
        [XmlElement("interface")]
        public string Interface 
        { 
            get { return this.InterfaceField; }
            set 
            { 
                this.InterfaceField = value;
            } 
        }
        #endregion
    }
}
