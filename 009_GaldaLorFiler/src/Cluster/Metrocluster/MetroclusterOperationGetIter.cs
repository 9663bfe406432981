/*
 * Describes the request body of a metrocluster-operation-get-iter call. The base type
 * NaApi<MetroclusterOperationGetIterResult> ties the request to the type its reply is read into.
 * XmlSerializer writes each public property as the child element named in its attribute, and Query
 * and DesiredAttributes carry the same MetroclusterOperationInfo shape under different element
 * names.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("metrocluster-operation-get-iter")]
	public partial class MetroclusterOperationGetIter : NaApi<GaldaLor.Filer.Cluster.Metrocluster.MetroclusterOperationGetIterResult>
	{
		private GaldaLor.Filer.Cluster.Metrocluster.MetroclusterOperationInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// XmlSerializer follows the {name}Specified convention for this field: while it is false,
		/// max-records is left out of the XML, and the MaxRecords setter turns it on.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.Metrocluster.MetroclusterOperationInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterOperationInfo DesiredAttributes
		{
			get
			{
				return this.DesiredAttributesField;
			}
			set
			{
				this.DesiredAttributesField = value;
			}
		}
		
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get
			{
				return this.MaxRecordsField;
			}
			set
			{
				this.MaxRecordsField = value;
				// Any assignment marks the element as present, null included, and the setter never
				// sets the flag back to false.
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterOperationInfo Query
		{
			get
			{
				return this.QueryField;
			}
			set
			{
				this.QueryField = value;
			}
		}
		
		[XmlElement("tag")]
		public string Tag
		{
			get
			{
				return this.TagField;
			}
			set
			{
				this.TagField = value;
			}
		}
	}
}
