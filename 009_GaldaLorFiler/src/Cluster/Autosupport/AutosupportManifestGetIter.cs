/*
 * Describes the paged "autosupport-manifest-get-iter" request and its "results" reply for
 * XmlSerializer. NaApi ties the request to its reply type. The request sends optional
 * AutosupportManifestInfo templates as Query and DesiredAttributes, a flagged MaxRecords and a
 * Tag. Each reply brings back a page of AutosupportManifestInfo items with NumRecords and NextTag.
 * Looping until NextTag is null, with each NextTag placed in the following request's Tag, reads
 * every page.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    using System = global::System;
    [XmlRootAttribute("autosupport-manifest-get-iter")]
    public partial class AutosupportManifestGetIter : NaApi<AutosupportManifestGetIterResult>
    {
        /// <summary>
        /// These references carry no flag. Leaving them null drops the desired-attributes and query
        /// elements from the request.
        /// </summary>
        private AutosupportManifestInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Raised only by the MaxRecords setter, so a request built without setting a cap sends no
        /// max-records element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private AutosupportManifestInfo QueryField;
        /// <summary>
        /// Holds the previous reply's NextTag when asking for the next page.
        /// </summary>
        private string TagField;

        #region Properties

        [XmlElementAttribute("desired-attributes")]
        public AutosupportManifestInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        [XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElementAttribute("query")]
        public AutosupportManifestInfo Query {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        [XmlElementAttribute("tag")]
        public string Tag {
            get { return TagField; }
            set { TagField = value; }
        }

        #endregion
    }
    
    [XmlRootAttribute("results")]
    public partial class AutosupportManifestGetIterResult : ApiResult
    {
        private AutosupportManifestInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties

        /// <summary>
        /// Maps to an attributes-list wrapper holding autosupport-manifest-info children. If the
        /// reply omits the wrapper, the property stays null, so check for null before iterating.
        /// </summary>
        [XmlArrayItemAttribute("autosupport-manifest-info")]
        [XmlArrayAttribute("attributes-list")]
        public AutosupportManifestInfo[] AttributesList {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }
        
        /// <summary>
        /// The value to use as the "tag" to retrieve the next set of
        /// rows from the iterator. If present on output, indicates
        /// that additional results remain. When this element is not
        /// present, there are no further results to retrieve.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get { return NextTagField; }
            set { NextTagField = value; }
        }
        
        /// <summary>
        /// Read from the reply and not flagged. It is null when the reply omits num-records.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }

        #endregion
    }
}
