using System;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Portset
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Delete an existing portset.</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>ERRORS.NETCACHE_PORTSET_IN_USE_ERROR</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("portset-destroy")]
    public partial class PortsetDestroy : NaApi<PortsetDestroyResult>
    {
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string PortsetNameField;
        #region Properties
        /// <summary>
        /// <para>Detach the LUN and destroy the portset.
        /// If no value is specified, a portset
        /// bound to LUNs is not destroyed.
        /// </para>
        ///  <para>Default: false</para>
        /// </summary>
        [XmlElement("force")]
        public global::System.Nullable<bool> Force 
        { 
            get { return this.ForceField; }
            set 
            { 
                // Assigning Force, even to false, goes with ForceSpecified being set true.
                this.ForceField = value;
                // This flag is never reset here. Once Force has been assigned, it stays marked as
                // specified.
                this.ForceSpecified = true;
            } 
        }

        /// <summary>
        /// <para>The name of the portset to be destroyed.
        /// </para>
        /// </summary>
        [XmlElement("portset-name")]
        public string PortsetName 
        { 
            get { return this.PortsetNameField; }
            set 
            { 
                // The portset name is sent as given. A portset still bound to LUNs is not
                // destroyed unless Force is true.
                this.PortsetNameField = value;
            } 
        }
        #endregion
    }
}
