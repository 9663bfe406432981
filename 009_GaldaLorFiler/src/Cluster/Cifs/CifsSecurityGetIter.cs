/*
 * Binds the paged "cifs-security-get-iter" request and its "results" reply to XML, with NaApi
 * carrying the reply type. The request takes CifsSecurity templates for Query and
 * DesiredAttributes, an optional flagged MaxRecords and a Tag. The reply holds an array of
 * CifsSecurity records, NumRecords and NextTag. A caller repeats the request with each returned
 * NextTag as Tag until NextTag is null.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs
{
    using System = global::System;
    [XmlRootAttribute("cifs-security-get-iter")]
    public partial class CifsSecurityGetIter : NaApi<CifsSecurityGetIterResult>
    {
        /// <summary>
        /// These are CifsSecurity references with no flag. A null value leaves the element out of
        /// the request.
        /// </summary>
        private CifsSecurity DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// The MaxRecords setter raises this flag. An unset cap sends nothing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsSecurity QueryField;
        /// <summary>
        /// Set from the previous reply's NextTag to request the following page.
        /// </summary>
        private string TagField;

        #region Properties

        [XmlElementAttribute("desired-attributes")]
        public CifsSecurity DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        [XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElementAttribute("query")]
        public CifsSecurity Query {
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
    public partial class CifsSecurityGetIterResult : ApiResult
    {
        private CifsSecurity[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties

        /// <summary>
        /// Entries are read from cifs-security elements inside an attributes-list wrapper. A reply
        /// lacking the wrapper leaves the array null.
        /// </summary>
        [XmlArrayItemAttribute("cifs-security")]
        [XmlArrayAttribute("attributes-list")]
        public CifsSecurity[] AttributesList {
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
        /// Filled only from the reply, with no Specified flag. It stays null if num-records is
        /// missing.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }

        #endregion
    }
}
