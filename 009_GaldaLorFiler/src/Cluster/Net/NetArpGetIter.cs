/*
 * Builds the net-arp-get-iter request, whose reply is read into NetArpGetIterResult. Query and
 * DesiredAttributes are NetArpInfo templates written as nested elements when non-null, alongside
 * an optional record cap and a tag string.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("net-arp-get-iter")]
	public partial class NetArpGetIter : NaApi<NetArpGetIterResult>
	{
		private GaldaLor.Filer.Cluster.Net.NetArpInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		/// <summary>
		/// MaxRecords is written only after its setter has run, because the setter raises this
		/// flag. Assigning null also raises the flag, so only a property that was never touched is
		/// sure to stay out.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.Net.NetArpInfo QueryField;
		private string TagField;
		/// <summary>
		/// The DesiredAttributes element.
		/// </summary>
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Net.NetArpInfo DesiredAttributes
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
			// The flag is set on each assignment; to unsend a value, set MaxRecordsSpecified back
			// to false after the last assignment.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		/// <summary>
		/// The Query element.
		/// </summary>
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Net.NetArpInfo Query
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
			set { this.TagField = value; }
		}
	}
}
