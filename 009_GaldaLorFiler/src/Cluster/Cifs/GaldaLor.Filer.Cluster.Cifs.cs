/*
 * Describes requests and replies for listing session files and local groups, plus local group and
 * home-directory search-path records. Each get-iter request carries a desired-attributes template
 * and a query of the same record type as its reply list, plus a record limit and a tag string. The
 * matching result holds the records in an "attributes-list" wrapper with "next-tag" and
 * "num-records". Requests derive from NaApi<TResult>, and the type argument names the result
 * class.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs
{
    using System = global::System;
    // cifs-session-file-get-iter
    [System.Xml.Serialization.XmlRootAttribute("cifs-session-file-get-iter")]
    public partial class CifsSessionFileGetIter : global::GaldaLor.NaApi<CifsSessionFileGetIterResult> {
        /// <summary>
        /// DesiredAttributes and Query both use CifsSessionFile, the type the result list holds, so
        /// one record class describes filter, field selection and output.
        /// </summary>
        private CifsSessionFile DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// MaxRecords is sent only once assigned. Without it the request carries no "max-records"
        /// element and no limit is set on this side.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsSessionFile QueryField;
        /// <summary>
        /// Tag is a plain string with no flag. Null leaves "tag" out of the request.
        /// </summary>
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public CifsSessionFile DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public CifsSessionFile Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsSessionFileGetIterResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// XmlArray writes a wrapper "attributes-list" element with one "cifs-session-file" child
        /// per entry. A null array writes nothing, while an empty array writes an empty wrapper.
        /// </summary>
        private CifsSessionFile[] AttributesListField;
        /// <summary>
        /// NextTag comes back as a string whose element name matches the "tag" sent in the request.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// NumRecords has no Specified flag, so it is read and written from its value alone.
        /// </summary>
        private Nullable<long> NumRecordsField;
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-session-file")]
        public CifsSessionFile[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    // cifs-local-group-get-iter
    [System.Xml.Serialization.XmlRootAttribute("cifs-local-group-get-iter")]
    public partial class CifsLocalGroupGetIter : global::GaldaLor.NaApi<CifsLocalGroupGetIterResult> {
        /// <summary>
        /// Same shape as the session-file request, with CifsLocalGroup as template, query and
        /// result type.
        /// </summary>
        private CifsLocalGroup DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsLocalGroup QueryField;
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public CifsLocalGroup DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Assigning MaxRecords, null included, marks it specified, and it stays marked.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public CifsLocalGroup Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsLocalGroupGetIterResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// Each entry of the local group list is serialized as a "cifs-local-group" element inside
        /// "attributes-list".
        /// </summary>
        private CifsLocalGroup[] AttributesListField;
        private string NextTagField;
        private Nullable<long> NumRecordsField;
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-local-group")]
        public CifsLocalGroup[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    // cifs-local-group
    [System.Xml.Serialization.XmlRootAttribute("cifs-local-group")]
    public partial class CifsLocalGroup : global::GaldaLor.NaSerializable {
        /// <summary>
        /// All three members are strings, so null members are left out. When the class is used as a
        /// query or template, only the set members travel.
        /// </summary>
        private string DescriptionField;
        private string GroupNameField;
        private string VserverField;
        [System.Xml.Serialization.XmlElementAttribute("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    // cifs-home-directory-search-path
    [System.Xml.Serialization.XmlRootAttribute("cifs-home-directory-search-path")]
    public partial class CifsHomeDirectorySearchPath : global::GaldaLor.NaSerializable {
        private string PathField;
        /// <summary>
        /// Position is optional through its flag. Path and Vserver are strings with no flag.
        /// </summary>
        private Nullable<int> PositionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PositionSpecified;
        private string VserverField;
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Nullable<int> Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
                this.PositionSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
