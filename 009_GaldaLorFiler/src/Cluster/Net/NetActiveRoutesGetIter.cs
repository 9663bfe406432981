/*
 * Models the net-active-routes-get-iter request as an object for XmlSerializer to write under that
 * root element. The NaApi type argument ties it to NetActiveRoutesGetIterResult for the reply.
 * Query and DesiredAttributes both take NetActiveRoutesInfo values, MaxRecords is optional, and a
 * null Query, DesiredAttributes or Tag is left out of the XML.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("net-active-routes-get-iter")]
	public partial class NetActiveRoutesGetIter : NaApi<NetActiveRoutesGetIterResult>
	{
		private GaldaLor.Filer.Cluster.Net.NetActiveRoutesInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		/// <summary>
		/// XmlSerializer writes max-records only while this flag is true, and the MaxRecords setter
		/// raises it: setting MaxRecords = 50 emits &lt;max-records&gt;50&lt;/max-records&gt;.
		/// Resetting the flag after that drops the element but keeps the stored 50.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.Net.NetActiveRoutesInfo QueryField;
		private string TagField;
		/// <summary>
		/// The DesiredAttributes element.
		/// </summary>
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Net.NetActiveRoutesInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		/// <summary>
		/// The MaxRecords element.
		/// </summary>
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		/// <summary>
		/// The Query element.
		/// </summary>
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Net.NetActiveRoutesInfo Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		/// <summary>
		/// The Tag element.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			// Tag is sent exactly as given, with no checking here; the reply class has a separate
			// next-tag string.
			set { this.TagField = value; }
		}
	}
}
