using System;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Fc
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class FcConfigListIterNextResult : ApiResult
    {
        private FcConfigInfo[] AdapterInfoField;
        private global::System.Nullable<long> RecordsField;
        #region Properties
        /// <summary>
        /// <para>information about the Configurable FC adapters</para>
        /// </summary>
        [XmlArray("adapter-info")]
        [XmlArrayItem("fc-config-info")]
        public FcConfigInfo[] AdapterInfo 
        { 
            get { return this.AdapterInfoField; }
            set 
            { 
                // Items map to fc-config-info elements inside adapter-info.
                this.AdapterInfoField = value;
            } 
        }

        /// <summary>
        /// <para>The number of adapter/wwpn entries
        /// returned in this call.</para>
        /// </summary>
        [XmlElement("records")]
        public global::System.Nullable<long> Records 
        { 
            get { return this.RecordsField; }
            set 
            { 
                // Counts the adapter or wwpn entries in this call only.
                this.RecordsField = value;
            } 
        }
        #endregion
    }
}
