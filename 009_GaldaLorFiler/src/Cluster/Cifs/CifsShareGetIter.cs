/*
 * Defines the cifs-share-get-iter request and its results type for XmlSerializer. The request
 * links to CifsShareGetIterResult through the NaApi generic argument. The query,
 * desired-attributes and each returned item are all CifsShare instances, so the same type
 * describes the filter, the selected fields and the records. Only max-records carries a Specified
 * flag. The query, desired-attributes and tag references are omitted when null.
 */
namespace GaldaLor.Filer.Cluster.Cifs
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cifs-share-get-iter")]
    public partial class CifsShareGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Cifs.CifsShareGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.Cifs.CifsShare DesiredAttributesField;

        private global::System.Nullable<long> MaxRecordsField;

        private bool MaxRecordsFieldField;

        private global::GaldaLor.Filer.Cluster.Cifs.CifsShare QueryField;

        private string TagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Cifs.CifsShare DesiredAttributes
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
                // The flag is raised on every set, even to null. As a result, new CifsShareGetIter
                // { MaxRecords = 20 } serializes max-records as 20, while an instance that never
                // touches the property writes no such element.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Presence switch that XmlSerializer reads by naming convention. Clearing it after an
        /// assignment suppresses max-records but keeps the stored value. Excluded from the XML by
        /// XmlIgnore.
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
        public global::GaldaLor.Filer.Cluster.Cifs.CifsShare Query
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
    public partial class CifsShareGetIterResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Cifs.CifsShare[] AttributesListField;

        private string NextTagField;

        private global::System.Nullable<long> NumRecordsField;

        /// <summary>
        /// The attribute order does not matter. The list is read and written as an attributes-list
        /// wrapper with one cifs-share child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-share")]
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        public global::GaldaLor.Filer.Cluster.Cifs.CifsShare[] AttributesList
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
        /// Typed the same as the request's Tag, so its value can be carried straight into a
        /// following request.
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
