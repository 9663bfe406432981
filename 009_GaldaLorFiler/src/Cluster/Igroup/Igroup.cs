using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Igroup
{

    
    /// <summary>
	/// This structure is used to return a list of igroups names that
	/// match the query.
	/// </summary>
	[XmlRoot("initiator-group-list-info")]
	public partial class InitiatorGroupListInfo : NaSerializable
    {
		private string InitiatorGroupNameField;

		/// <summary XmlName="initiator-group-name">
		/// The name of the initiator group (igroup) that is assigned to a
		/// LUN. 
		/// </summary>
		[XmlElement("initiator-group-name")]
		public string InitiatorGroupName {
			get {
				return InitiatorGroupNameField ;
			}
			set { 
				InitiatorGroupNameField = value; 
			} 
		}

	}
    #region IgroupOsTypeList

	/// <summary>
	/// $KEYWORDS=igroup-os-type-list "igroup-os-type-list and aliases IgroupOsTypeList" $PRIORITY="805"
	/// </summary>
	[XmlRoot("igroup-os-type-list")]
	public partial class IgroupOsTypeList : NaApi<IgroupOsTypeListResult>
	{
        
        /// <summary>
        /// Takes no inputs. The whole reply is the list in Ostypes.
        /// </summary>
        public IgroupOsTypeList()
        { }
	}

	[XmlRoot("results")]
	public partial class IgroupOsTypeListResult : GaldaLor.ApiResult
	{
		private Lun.SystemApiEnumValueInfo[] OstypesField;
		/// <summary XmlName="ostypes">
		/// List of supported os types.
		/// </summary>
		[XmlArray("ostypes"), XmlArrayItem("system-api-enum-value-info")]
		public Lun.SystemApiEnumValueInfo[] Ostypes {
			// Each item is read as Lun.SystemApiEnumValueInfo from a 'system-api-enum-value-info'
			// element. Reads as null when the reply has no ostypes element.
			get {
				return OstypesField ;
			}
			set {
				OstypesField = value;
			}
		}
		
	}
	#endregion
}
