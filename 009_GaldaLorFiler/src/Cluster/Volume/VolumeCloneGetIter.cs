namespace GaldaLor.Filer.Cluster.Volume
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Returns all the clone volumes in the cluster. Clone volumes are root volumes of a Vserver. This request does not return load-sharing (LS) mirrors of clone volumes. This API is deprecated in cluster Data ONTAP mode. Use the volume-get-iter API to list clone volumes and their load-sharing mirrors.<br>
	///
	///Possible errors: 30193 - Error while reading the volume attributes from configuration repository. Reason: %s., 4824 - The requested operation is not supported on this version of Data ONTAP. Data ONTAP must be at cluster mode to support this operation.
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("volume-clone-get-iter")]
	public partial class VolumeCloneGetIter : NaApi<VolumeCloneGetIterResult>
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Same get-iter shape as the other list calls. Query picks the clone volumes and
        /// DesiredAttributes trims the returned fields.
        /// </summary>
        private VolumeCloneInfo DesiredAttributesField;
        private long? MaxRecordsField;
        private VolumeCloneInfo QueryField;
        private string TagField;
		
		/// <summary>
		///The input element that specifies the desired attributes.
		///</summary>
		[XmlElement("desired-attributes")]
		public VolumeCloneInfo DesiredAttributes
		{
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		///The input element that sets the maximum number of records retrieved by this call. If not provided, 256 records will be returned.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
            get { return this.MaxRecordsField; }
            // Assignment also sets MaxRecordsSpecified, so max-records is written only after the
            // property is set. Otherwise up to 256 come back per call.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true;}
		}
		
		/// <summary>
		///The input element that specifies the clone volumes to be retrieved by this call.
		///</summary>
		[XmlElement("query")]
		public VolumeCloneInfo Query
		{
            get { return this.QueryField; }
            set { this.QueryField = value; }
		}
		
		/// <summary>
		///The input element that specifies the number of objects to return from the current position of an inprogress API iteration. This element must be zero at the initial call to 'xxx-get-iter' or if the API iteration is complete.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{
            get { return this.TagField; }
            // Leave null on the first request, then feed back each NextTag to continue.
            set { this.TagField = value; }
		}

	}

	/// <summary>
	/// Root name results is shared by all reply types. The request's type argument is what matches
	/// this class to the call.
	/// </summary>
	[XmlRoot("results")]
	public class VolumeCloneGetIterResult : ApiResult {
        
        private VolumeCloneInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

		/// <summary>
		///The output element that contains the list of specified attributes of all volumes of a cluster that match the query.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("volume-clone-info")]
		public VolumeCloneInfo[] AttributesList
		{
            // Load-sharing mirrors of clones are not in this list, per the class description. A
            // reply without attributes-list leaves it null.
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
		}
		
		/// <summary>
		///The output element that specifies the number of objects to return on the next call. To cancel an in-progress iteration, set 'tag' to '0'.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
            // Pass as Tag on the next call. With 300 clones at 256 per call, two pages of 256 and
            // 44 cover them.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
		}
		
		/// <summary>
		///The output element that specifies the total number of volume information records returned by this set.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{
            // Null if the reply omits num-records.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
		}
	}
}
