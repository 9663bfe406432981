/*
 * Maps the vserver-get-iter request and its result. The request carries a VserverInfo under query
 * and another under desired-attributes, an optional record cap and a tag string. The result
 * returns VserverInfo items under attributes-list, a next-tag string and a record count. The
 * request's Tag and the result's NextTag are both plain strings carried unchanged. Only MaxRecords
 * has a Specified flag.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Vserver
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("vserver-get-iter")]
    public partial class VserverGetIter : NaApi<VserverGetIterResult>
    {
        private VserverInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// MaxRecords is sent only after its setter runs. If the property is left untouched, no
        /// max-records element goes out; assigning null still raises the flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// This has the same type as DesiredAttributes but is a separate element; a null query
        /// omits the query element.
        /// </summary>
        private VserverInfo QueryField;
        private string TagField;
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public VserverInfo DesiredAttributes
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
        
        [System.Xml.Serialization.XmlElement("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("query")]
        public VserverInfo Query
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
        
        [System.Xml.Serialization.XmlElement("tag")]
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
    
    ///<summary>
    ///  The result of executing vserver-get-iter
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class VserverGetIterResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// This is read from an attributes-list wrapper of vserver-info items. It is null if the
        /// wrapper is missing, so check for null before iterating.
        /// </summary>
        private VserverInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// This is nullable with no Specified flag, and it is null when num-records is absent.
        /// Nothing here compares it with the array length, so the two can differ.
        /// </summary>
        private long? NumRecordsField;
        [global::System.Xml.Serialization.XmlArray("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItem("vserver-info")]
        public VserverInfo[] AttributesList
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
        
        [System.Xml.Serialization.XmlElement("next-tag")]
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
        
        [System.Xml.Serialization.XmlElement("num-records")]
        public long? NumRecords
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

#pragma warning restore 1591
