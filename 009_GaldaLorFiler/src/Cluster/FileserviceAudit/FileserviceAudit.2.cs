using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.FileserviceAudit
{
    #region FileserviceAuditConfigGetTotalRecords

	/// <summary>
	/// FileServiceAudit Config GetTotalRecords
	/// </summary>
	[XmlRoot("fileservice-audit-config-get-total-records")]
	public partial class FileserviceAuditConfigGetTotalRecords : NaApi<FileserviceAuditConfigGetTotalRecordsResult>
	{
        
        /// <summary>
        /// Takes no inputs. The reply carries only Count.
        /// </summary>
        public FileserviceAuditConfigGetTotalRecords()
        { }
	}

	[XmlRoot("results")]
	public partial class FileserviceAuditConfigGetTotalRecordsResult : GaldaLor.ApiResult
	{
        private decimal? CountField;
		/// <summary XmlName="count">
		/// Count	Desc: Number of FileserviceAuditConfig audit configuration records
		/// visible to the caller.
		/// </summary>
        [XmlElement("count")]
        public decimal? Count {
            // Reads as null when the element is absent. A value of 0 means no audit configuration
            // is visible to the caller.
            get { 
                return CountField; 
            } 
            set { 
                CountField = value; 
            }
        }
		
	}
	#endregion
}
