/*
 * Binds the "autosupport-check-iter" request and its "results" reply to XML, with the reply type
 * given to NaApi as its generic argument. The request holds AutosupportCheckInfo templates for
 * Query and DesiredAttributes, an optional MaxRecords cap and a continuation Tag. The reply
 * returns a list of AutosupportCheckInfo records, NumRecords and NextTag. A caller pages through
 * results by feeding each NextTag back as Tag until a reply has none.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    using System = global::System;
    [XmlRootAttribute("autosupport-check-iter")]
    public partial class AutosupportCheckIter : NaApi<AutosupportCheckIterResult>
    {
        /// <summary>
        /// Both AutosupportCheckInfo members are references, so a null value simply leaves its
        /// element out. They need no flag.
        /// </summary>
        private AutosupportCheckInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// This flag is raised by the MaxRecords setter. Until then it stays false and no
        /// max-records element is sent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private AutosupportCheckInfo QueryField;
        /// <summary>
        /// Starts unset, and on each later page holds the NextTag string from the previous reply.
        /// </summary>
        private string TagField;

        #region Properties

        [XmlElementAttribute("desired-attributes")]
        public AutosupportCheckInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        [XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElementAttribute("query")]
        public AutosupportCheckInfo Query {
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
    public partial class AutosupportCheckIterResult : ApiResult
    {
        private AutosupportCheckInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties

        /// <summary>
        /// The array is wrapped in attributes-list, with one autosupport-check-info element per
        /// entry. A reply without the wrapper leaves the array null rather than empty.
        /// </summary>
        [XmlArrayItemAttribute("autosupport-check-info")]
        [XmlArrayAttribute("attributes-list")]
        public AutosupportCheckInfo[] AttributesList {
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
        /// Only filled from the reply, so it has no Specified flag. It stays null when the element
        /// is absent.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }

        #endregion
    }
}
