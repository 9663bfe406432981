using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.VirtualMachine
{
	[XmlRoot("virtual-machine-system-disks-get-iter")]
	public partial class VirtualMachineSystemDisksGetIter : NaApi<VirtualMachineSystemDisksGetIterResult>
	{
		private VirtualMachineSystemDisksInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private VirtualMachineSystemDisksInfo QueryField;
		private string TagField;
		/// <summary>
		/// The attributes that should be returned.
		/// If this element is not specified, all attributes will
		/// be returned.
		/// </summary>
		[XmlElement(@"desired-attributes")]
		public VirtualMachineSystemDisksInfo DesiredAttributes
		{
			// Null asks for every attribute; the fields set here choose which ones come back.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		/// The maximum number of records to return in this call.
		/// Default: 20
		/// </summary>
		[XmlElement(@"max-records")]
		public Nullable<long> MaxRecords
		{
			// Assigning, even null, sets MaxRecordsSpecified true, which XmlSerializer reads to
			// decide whether max-records is written; this setter never clears it.
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		/// <summary>
		/// A query that specifies which virtual-machine-system-disks-info objects to return.
		/// A query is specified in the form of a single element,which is named after the object type
		/// to be returned. This element contains sub-elements that match
		/// the field names of the VirtualMachineSystemDisksInfo object.
		/// The fields can be matched against specific values, or they
		/// may contain wildchars. If multiple fields are specified, they are
		/// combined with the AND operator.
		/// </summary>
		[XmlElement(@"query")]
		public VirtualMachineSystemDisksInfo Query
		{
			// Each populated field adds an AND term, so set only the fields that should narrow the
			// result.
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		/// <summary>
		/// Tag from the previous call used to fetch the
		/// next set of virtual-machine-system-disks objects. Unless the value of
		/// tag is the word "tag", it should be specified exactly as returned in
		/// the TAG element from the response message of the previous call.
		/// The value "tag" will cause the query to be
		/// restarted from the beginning.
		/// </summary>
		[XmlElement(@"tag")]
		public string Tag
		{
			// Copy NextTag from the previous result here unchanged to read the next portion.
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
