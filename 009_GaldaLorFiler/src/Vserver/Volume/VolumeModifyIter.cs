/*
 * Models the volume-modify-iter request and its results. The request carries two VolumeAttributes
 * objects, one as query and one as attributes, plus optional limits and switches
 * (continue-on-failure, max-failure-count, max-records, return-failure-list, return-success-list)
 * and a tag string. The result reads success and failure lists of VolumeModifyIterInfo entries,
 * num-succeeded and num-failed counts and a next-tag string from a results element. Nullable
 * value-type members on both sides are paired with Specified flags raised by their setters.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-modify-iter")]
    public partial class VolumeModifyIter : NaApi<VolumeModifyIterResult> {
        /// <summary>
        /// Same type as Query; the serializer tells them apart only by element name, so an object
        /// assigned to the wrong property is sent under the other element.
        /// </summary>
        private VolumeAttributes AttributesField;
        private bool? ContinueOnFailureField;
        /// <summary>
        /// Left false, continue-on-failure is omitted from the request entirely, which differs from
        /// sending false explicitly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        /// <summary>
        /// Whatever is assigned, negatives and 0 included, is written unchecked; the type sets no
        /// lower or upper bound.
        /// </summary>
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VolumeAttributes QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        /// <summary>
        /// Tag carries no Specified flag, and a null tag writes no tag element. The result's
        /// NextTag is a separate string that nothing in this type copies into Tag.
        /// </summary>
        private string TagField;
        [XmlElement("attributes")]
        public VolumeAttributes Attributes {
            get {
                return AttributesField;
            }
            set {
                AttributesField = value;
            }
        }
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            get {
                return ContinueOnFailureField;
            }
            set {
                ContinueOnFailureField = value;
                // Assignment sets the flag even for null, which is how a caller opts a parameter
                // into the request.
                ContinueOnFailureSpecified = true;
            }
        }
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            get {
                return MaxFailureCountField;
            }
            set {
                MaxFailureCountField = value;
                MaxFailureCountSpecified = true;
            }
        }
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return MaxRecordsField;
            }
            set {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        [XmlElement("query")]
        public VolumeAttributes Query {
            get {
                return QueryField;
            }
            set {
                QueryField = value;
            }
        }
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            get {
                return ReturnFailureListField;
            }
            set {
                ReturnFailureListField = value;
                ReturnFailureListSpecified = true;
            }
        }
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            get {
                return ReturnSuccessListField;
            }
            set {
                ReturnSuccessListField = value;
                ReturnSuccessListSpecified = true;
            }
        }
        [XmlElement("tag")]
        public string Tag {
            get {
                return TagField;
            }
            set {
                TagField = value;
            }
        }
    }
    [XmlRoot("results")]
    public partial class VolumeModifyIterResult : ApiResult {
        /// <summary>
        /// Null when the reply has no failure-list element; present but empty yields an empty
        /// array, so check for null before indexing.
        /// </summary>
        private VolumeModifyIterInfo[] FailureListField;
        private string NextTagField;
        /// <summary>
        /// NumFailed is its own element and is not derived from FailureList, so NumFailed may read
        /// 3 while FailureList is null.
        /// </summary>
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// The same null-versus-empty rule as FailureList applies to success-list.
        /// </summary>
        private VolumeModifyIterInfo[] SuccessListField;
        [XmlArrayItem("volume-modify-iter-info")]
        [XmlArray("failure-list")]
        public VolumeModifyIterInfo[] FailureList {
            get {
                return FailureListField;
            }
            set {
                FailureListField = value;
            }
        }
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return NextTagField;
            }
            set {
                NextTagField = value;
            }
        }
        [XmlElement("num-failed")]
        public long? NumFailed {
            get {
                return NumFailedField;
            }
            set {
                NumFailedField = value;
                NumFailedSpecified = true;
            }
        }
        [XmlElement("num-succeeded")]
        public long? NumSucceeded {
            get {
                return NumSucceededField;
            }
            set {
                NumSucceededField = value;
                NumSucceededSpecified = true;
            }
        }
        [XmlArray("success-list")]
        [XmlArrayItem("volume-modify-iter-info")]
        public VolumeModifyIterInfo[] SuccessList {
            get {
                return SuccessListField;
            }
            set {
                SuccessListField = value;
            }
        }
    }
}
