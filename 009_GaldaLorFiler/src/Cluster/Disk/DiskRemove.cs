/*
 * Maps the disk-remove call onto XML: DiskRemove sends one disk name as the request body, and
 * DiskRemoveResult, an empty results element, is the reply type that NaApi binds to it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Disk
{
    /// <summary>
    /// Removes the specified disk.
    /// </summary>
    [XmlRoot("disk-remove")]
    public partial class DiskRemove : NaApi<DiskRemoveResult> {
        private string DiskField;
        /// <summary>
        /// Name of the disk.
        /// </summary>
        
        [XmlElement("disk")]
        public string Disk {
            get { return this.DiskField; }
            set { this.DiskField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class DiskRemoveResult : ApiResult
    {
    }
}
