using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Lun
{
    #region LunMoveGetIter

	/// <summary>
	/// $KEYWORDS=luns lun-move-get-iter "lun-move-get-iter and aliases LunMoveGetIter" $PRIORITY="582"
	/// </summary>
	[XmlRoot("lun-move-get-iter")]
	public partial class LunMoveGetIter : NaApi<LunMoveGetIterResult>
	{
		private LunMoveInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private LunMoveInfo QueryField;
		private string TagField;
		/// <summary XmlName="desired-attributes">
		/// Specify the attributes that should be returned.
		/// If not present, all attributes for which information is available
		/// will be returned. If present, only the desired attributes for which information
		/// is available will be returned.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("desired-attributes")]
		public LunMoveInfo DesiredAttributes {
			// Works as a field mask and uses the same LunMoveInfo shape as Query. Only the fields
			// assigned here are asked for.
			get {
				return DesiredAttributesField ;
			}
			set { 
				DesiredAttributesField = value; 
			} 
		}

		/// <summary XmlName="max-records">
		/// The maximum number of records to return in this call.  Default: 20
		/// <para>Attributes: !required</para></summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { 
                return MaxRecordsField; 
            } 
            set { 
                MaxRecordsField = value; 
                // The cluster defaults to 20 when this is not sent. For example, 45 matching moves
                // come back over three calls as 20, 20 and 5.
                MaxRecordsSpecified = true; 
            }
        }
		/// <summary XmlName="query">
		/// A query that specifies which objects to return.
		/// A query could be specified on any number of attributes in the lun-move-info.
		/// All lun-move-info objects matching the query up to a maximum of
		/// <code>max-records</code> will be returned.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("query")]
		public LunMoveInfo Query {
			get {
				return QueryField ;
			}
			set { 
				QueryField = value; 
			} 
		}

		/// <summary XmlName="tag">
		/// Tag from a previous lun-move-get-iter API. Lun move APIs are
		/// of type iterator, meaning all info associated with the query may not be
		/// returned in one API. In this case, ONTAP will return a <next-tag</code>
		/// in the output which should be placed in a subsequent
		/// lun-move-get-iter API call. Once all records have been
		/// returned, <next-tag</code> will no longer be returned in the
		/// output.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("tag")]
		public string Tag {
			// Leave null on the first call. Afterwards pass the previous result's NextTag, and
			// stop once NextTag comes back absent.
			get {
				return TagField ;
			}
			set { 
				TagField = value; 
			} 
		}
		
        public LunMoveGetIter()
        { }
	}

	/// <summary>
	/// Results structure returned by lun-move-get-iter.
	/// </summary>
	[XmlRoot("results")]
	public partial class LunMoveGetIterResult : GaldaLor.ApiResult
	{
		private LunMoveInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary XmlName="attributes-list">
		/// Attributes are the lun-move-info objects returned by the iterator.
		/// </summary>
		[XmlArray("attributes-list"), XmlArrayItem("lun-move-info")]
		public LunMoveInfo[] AttributesList {
			get {
				return AttributesListField ;
			}
			set {
				AttributesListField = value;
			}
		}
		/// <summary XmlName="next-tag">
		/// The value to use as the tag to all subsequent
		/// lun-move-get-iter APIs.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag {
			// Absent after the last page. Otherwise feed it into the next request's Tag.
			get {
				return NextTagField ;
			}
			set {
				NextTagField = value;
			}
		}
		/// <summary XmlName="num-records">
		/// Number of records returned in the output. If num-records is 0, there
		/// are no more objects to return, and next-tag will be empty.
		/// </summary>
		[XmlElement("num-records")]
		public long? NumRecords {
			// 0 means no more records. There is no specified flag, so an absent element reads as
			// null.
			get {
				return NumRecordsField ;
			}
			set {
				NumRecordsField = value;
			}
		}
		
	}
	#endregion
    #region LunCopyCancel

	/// <summary>
	/// $KEYWORDS=luns lun-copy-cancel "lun-copy-cancel and aliases LunCopyCancel" $PRIORITY="587"
	/// </summary>
	[XmlRoot("lun-copy-cancel")]
	public partial class LunCopyCancel : NaApi<LunCopyCancelResult>
	{
		private string JobUuidField;
		private long? LunIndexField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
		/// <summary XmlName="job-uuid">
		/// A Universal Unique Identifier (UUID) of the job to be canceled, as a 36-character string.
		/// If not supplied, all jobs at the specified destination where the caller is the
		/// job owner are cancelled.  If no jobs exit to be canceled, an error is returned
		/// (ENTRY_NOT_FOUND).
		/// <para>Attributes: required key</para></summary>
		[XmlElement("job-uuid")]
		public string JobUuid {
			// A 36-character UUID. Left null, every job the caller owns at the destination is
			// cancelled. If there is nothing to cancel, the call fails with ENTRY_NOT_FOUND.
			get {
				return JobUuidField ;
			}
			set { 
				JobUuidField = value; 
			} 
		}

		/// <summary XmlName="lun-index">
		/// Obsolete
		/// <para>Attributes: required</para></summary>
        [XmlElement("lun-index")]
        public long? LunIndex {
            get { 
                return LunIndexField; 
            } 
            set { 
                LunIndexField = value; 
                LunIndexSpecified = true; 
            }
        }
		
        /// <summary>
        /// The reply carries no data, so success is shown only by the absence of an error.
        /// </summary>
        public LunCopyCancel()
        { }
	}

	[XmlRoot("results")]
	public partial class LunCopyCancelResult : GaldaLor.ApiResult
	{
	}
	#endregion
}
