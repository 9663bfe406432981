/*
 * Declares the request and reply shapes of the name-mapping-unix-user-get-iter call for
 * XmlSerializer. The request carries a UnixUserInfo query, a UnixUserInfo desired-attributes
 * template, an optional record cap and a tag string. The NaApi type argument binds the request to
 * its reply class, which holds the returned UnixUserInfo records, a next-tag string and a record
 * count.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace NameMapping
{

	[XmlRoot("name-mapping-unix-user-get-iter")]
	public partial class NameMappingUnixUserGetIter : NaApi<NameMappingUnixUserGetIterResult> {
		private UnixUserInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		/// <summary>
		/// XmlSerializer treats a public bool named after a member plus Specified as that member's
		/// switch: while it is false, the max-records element is left out. The MaxRecords setter
		/// turns it on for any assigned value, null included, and nothing in this class turns it
		/// off.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private UnixUserInfo QueryField;
		private string TagField;

		[XmlElement("desired-attributes")]
		public UnixUserInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords {
			get {
				return this.MaxRecordsField;
			}
			set {
				this.MaxRecordsField = value;
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public UnixUserInfo Query {
			get {
				return this.QueryField;
			}
			set {
				this.QueryField = value;
			}
		}
		
		[XmlElement("tag")]
		public string Tag {
			get {
				return this.TagField;
			}
			set {
				this.TagField = value;
			}
		}
		
		public NameMappingUnixUserGetIter() {
		}
	}

	[XmlRoot("results")]
	public partial class NameMappingUnixUserGetIterResult : ApiResult {
		private UnixUserInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		
		[XmlArrayItem("unix-user-info")]
		[XmlArray("attributes-list")]
		public UnixUserInfo[] AttributesList {
			get {
				return this.AttributesListField;
			}
			set {
				this.AttributesListField = value;
			}
		}
		
		[XmlElement("next-tag")]
		public string NextTag {
			get {
				return this.NextTagField;
			}
			set {
				this.NextTagField = value;
			}
		}
		
		[XmlElement("num-records")]
		public Nullable<long> NumRecords {
			get {
				return this.NumRecordsField;
			}
			set {
				this.NumRecordsField = value;
			}
		}
		
		public NameMappingUnixUserGetIterResult() {
		}
	}
}
}
