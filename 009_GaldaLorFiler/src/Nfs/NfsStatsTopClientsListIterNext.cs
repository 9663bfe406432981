using System;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Nfs
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Continue an iteration over a set of top clients by NFS operation.  See nfs-stats-top-clients-list-iter-start for more details.</para>
    /// </summary>
    [XmlRootAttribute("nfs-stats-top-clients-list-iter-next")]
    public partial class NfsStatsTopClientsListIterNext : NaApi<NfsStatsTopClientsListIterNextResult>
    {
        private global::System.Nullable<long> MaximumField;
        private string TagField;
        #region Properties
        /// <summary>
        /// <para>The maximum number of top clients to return.</para>
        /// </summary>
        [XmlElement("maximum")]
        public global::System.Nullable<long> Maximum 
        { 
            get { return this.MaximumField; }
            set 
            { 
                // Caps the number of top clients returned in one call. Null leaves the cap
                // unassigned.
                this.MaximumField = value;
            } 
        }

        /// <summary>
        /// <para>Specifies an iterator created by nfs-stats-top-clients-list-iter-start.</para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag 
        { 
            get { return this.TagField; }
            set 
            { 
                // Must be a tag returned by nfs-stats-top-clients-list-iter-start for the
                // iteration to continue.
                this.TagField = value;
            } 
        }
        #endregion
    }
}
