using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Volume
{
	[XmlRoot("volume-move-target-aggr-get-iter")]
	public partial class VolumeMoveTargetAggrGetIter : NaApi<VolumeMoveTargetAggrGetIterResult>
	{
		private VolumeMoveTargetAggrInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private VolumeMoveTargetAggrInfo QueryField;
		private string TagField;
		private string VolumeNameField;
		private string VserverField;
		/// <summary>
		/// The attributes that should be returned. If this
		/// element is not specified, all attributes will be returned.
		/// </summary>
		[XmlElement(@"desired-attributes")]
		public VolumeMoveTargetAggrInfo DesiredAttributes
		{
			// Null returns all attributes; the fields set here name which ones to include.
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
		/// A query that specifies which Volume objects
		/// to return.
		/// A query is specified in the form of a single
		/// element, which is named after the object type
		/// to be returned. This element contains sub-elements
		/// that match the field names of the VolumeMoveTargetAggrInfo objects.
		/// The fields can be matched against specific
		/// values, or they may contain wildchars.
		/// If multiple fields are specified, they
		/// are combined with the AND operator.
		/// <br />
		///
		/// The Volume
		/// <code>
		/// volume-move-target-aggr-info
		/// </code>
		/// element may require
		/// the
		/// <code>
		/// vserver
		/// </code>
		/// and
		/// <code>
		/// volume-name
		/// </code>
		/// fields to be supplied in the query.
		/// </summary>
		[XmlElement(@"query")]
		public VolumeMoveTargetAggrInfo Query
		{
			// Preferred place to scope the volume: fill vserver and volume-name here instead of
			// the deprecated VolumeName and Vserver properties.
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		/// <summary>
		/// Tag from the previous call used to fetch the
		/// next set of VolumeMoveTargetAggrInfo objects.
		/// Unless the value of tag is the word "tag",
		/// it should be specified exactly as returned in
		/// the TAG element from the response message
		/// of the previous call.  The value "tag" will
		/// cause the query to restart from the beginning.
		/// </summary>
		[XmlElement(@"tag")]
		public string Tag
		{
			// Copy NextTag from the previous VolumeMoveTargetAggrGetIterResult here unchanged.
			get { return this.TagField; }
			set { this.TagField = value; }
		}

		/// <summary>
		/// Volume instance that contain this
		/// volume-move-target-aggr object.
		/// This is equivalent to specifying &lt;query&gt;&lt;volume-info&gt;&lt;name&gt;XXX&lt;/name&gt;
		/// if a name identifier is provided or &lt;query&gt;&lt;volume-info&gt;&lt;uuid&gt;YYY&lt;/uuid&gt;
		/// if a uuid identifier is provided.
		/// This parameter is deprecated and will be removed
		/// in a future release. The preferred method of
		/// scoping the volume is by using the &lt;query&gt;
		/// element.
		/// </summary>
		[XmlElement(@"volume-name")]
		public string VolumeName
		{
			// The same string may carry either a volume name or a uuid; prefer Query, since this
			// element is deprecated.
			get { return this.VolumeNameField; }
			set { this.VolumeNameField = value; }
		}

		/// <summary>
		/// Vserver instance that contain this
		/// volume-move-target-aggr object.
		/// This is equivalent to specifying &lt;query&gt;&lt;volume-info&gt;&lt;vserver&gt;XXX&lt;/vserver&gt;
		/// This parameter is deprecated and will be removed
		/// in a future release. The preferred method of
		/// scoping the volume is by using the &lt;query&gt;
		/// element.
		/// </summary>
		[XmlElement(@"vserver")]
		public string Vserver
		{
			// Deprecated like VolumeName; scope the vserver through Query in new code.
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}
	}
}
