/*
 * Defines the paged "autosupport-budget-get-iter" request and its "results" reply as XML-bound
 * types, with the reply type supplied as the NaApi generic argument. The request carries two
 * AutosupportBudgetInfo templates, Query and DesiredAttributes, plus a record cap and a tag. The
 * reply returns an array of AutosupportBudgetInfo entries, a count and a NextTag. To walk all
 * records, a caller copies each reply's NextTag into the next request's Tag and stops once NextTag
 * comes back null.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    using System = global::System;
    [XmlRootAttribute("autosupport-budget-get-iter")]
    public partial class AutosupportBudgetGetIter : NaApi<AutosupportBudgetGetIterResult>
    {
        /// <summary>
        /// Reference-typed members have no Specified flag. XmlSerializer leaves out their element
        /// while the reference is null.
        /// </summary>
        private AutosupportBudgetInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Only MaxRecords, a value type, needs a flag. Its setter raises the flag so the cap is
        /// sent, and the cap stays out of the request until then.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private AutosupportBudgetInfo QueryField;
        /// <summary>
        /// When continuing a walk, holds the NextTag string copied unchanged from the previous
        /// reply.
        /// </summary>
        private string TagField;

        #region Properties

        [XmlElementAttribute("desired-attributes")]
        public AutosupportBudgetInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        [XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElementAttribute("query")]
        public AutosupportBudgetInfo Query {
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
    public partial class AutosupportBudgetGetIterResult : ApiResult
    {
        private AutosupportBudgetInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties

        /// <summary>
        /// XmlArray names the wrapper element and XmlArrayItem names each child, so the XML is an
        /// attributes-list element containing autosupport-budget-info entries. If the wrapper is
        /// absent, the array stays null.
        /// </summary>
        [XmlArrayItemAttribute("autosupport-budget-info")]
        [XmlArrayAttribute("attributes-list")]
        public AutosupportBudgetInfo[] AttributesList {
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
        /// The reply's count has no Specified flag. If the element is missing from the XML, the
        /// count stays null.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }

        #endregion
    }
}
