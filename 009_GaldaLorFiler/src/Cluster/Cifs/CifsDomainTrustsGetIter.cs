/*
 * Models the cifs-domain-trusts-get-iter call as two XML-serializable types. The request is bound
 * through its NaApi base to CifsDomainTrustsGetIterResult, and that result maps a root element
 * named results. The request's query template, its desired-attributes selector and every entry of
 * the result list are all CifsDomainTrusts, so one record shape serves for filtering, field choice
 * and returned data. The request's max-records value is the only member with a Specified flag, so
 * it is written only after it has been assigned.
 */
namespace GaldaLor.Filer.Cluster.Cifs
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cifs-domain-trusts-get-iter")]
    public partial class CifsDomainTrustsGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Cifs.CifsDomainTrustsGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.Cifs.CifsDomainTrusts DesiredAttributesField;

        private global::System.Nullable<long> MaxRecordsField;

        private bool MaxRecordsFieldField;

        private global::GaldaLor.Filer.Cluster.Cifs.CifsDomainTrusts QueryField;

        private string TagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Cifs.CifsDomainTrusts DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public global::System.Nullable<long> MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Any assignment sets the flag, null included, so the element becomes eligible for
                // output. For example, MaxRecords = 100 produces a max-records element holding
                // 100. Set MaxRecordsSpecified back to false to drop the element again.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as that member's
        /// presence switch. It writes max-records only when this is true and sets it when the
        /// element is read. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified
        {
            get
            {
                return this.MaxRecordsFieldField;
            }
            set
            {
                this.MaxRecordsFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Cifs.CifsDomainTrusts Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsDomainTrustsGetIterResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Cifs.CifsDomainTrusts[] AttributesListField;

        private string NextTagField;

        private global::System.Nullable<long> NumRecordsField;

        /// <summary>
        /// Serialized as an attributes-list wrapper holding one cifs-domain-trusts element per
        /// array entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-domain-trusts")]
        public global::GaldaLor.Filer.Cluster.Cifs.CifsDomainTrusts[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Plain string like the request's Tag, so a value read here can be assigned to Tag on a
        /// new request unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public global::System.Nullable<long> NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
