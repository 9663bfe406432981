using System;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Nfs
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NfsStatsTopClientsListIterNextResult : ApiResult
    {
        private NfsTopInfo[] NfsTopField;
        private global::System.Nullable<long> RecordsField;
        #region Properties
        /// <summary>
        /// <para>A table of top clients stats objects.</para>
        /// </summary>
        [XmlArray("nfs-top")]
        [XmlArrayItem("nfs-top-info")]
        public NfsTopInfo[] NfsTop 
        { 
            get { return this.NfsTopField; }
            set 
            { 
                // Rows map to nfs-top-info elements inside nfs-top. The array is null when the
                // element is absent.
                this.NfsTopField = value;
            } 
        }

        /// <summary>
        /// <para>The number of records returned in this call.</para>
        /// </summary>
        [XmlElement("records")]
        public global::System.Nullable<long> Records 
        { 
            get { return this.RecordsField; }
            set 
            { 
                // Counts only the records in this call's batch, not the whole iteration.
                this.RecordsField = value;
            } 
        }
        #endregion
    }
}
