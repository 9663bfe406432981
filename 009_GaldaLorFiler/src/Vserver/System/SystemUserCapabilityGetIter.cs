/*
 * Request serialized as system-user-capability-get-iter. Its query and desired-attributes children
 * are CapabilityInfo objects, sent with tag and max-records. The reply type is
 * SystemUserCapabilityGetIterResult.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.System;

namespace GaldaLor.Filer.Vserver.System
{
	/// <remarks/>
	[XmlRoot("system-user-capability-get-iter")]
	public partial class SystemUserCapabilityGetIter : NaApi<SystemUserCapabilityGetIterResult>
	{
		private CapabilityInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// XmlSerializer writes max-records only while this flag is true. It starts false, and the
		/// MaxRecords setter turns it on.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private CapabilityInfo QueryField;
		private string TagField;

		/// <remarks/>
		[XmlElement("desired-attributes")]
		public CapabilityInfo DesiredAttributes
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

		/// <remarks/>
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
				// Any assignment raises the flag, null included, and no member here lowers it.
				this.MaxRecordsSpecified = true;
			}
		}

		/// <remarks/>
		[XmlElement("query")]
		public CapabilityInfo Query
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

		/// <remarks/>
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
