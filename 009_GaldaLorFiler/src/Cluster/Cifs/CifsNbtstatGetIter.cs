using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cifs {
    using System = global::System;
    /// <summary>
    /// Executes the nbtstat command.
    /// 
    /// This API will either execute the nbtstat
    /// command and retrieve the results or return a list of CifsNbtstat
    /// objects depending on what attributes have been requested.
    /// If just vserver is specified, the nbtstat command will be executed
    /// and only a single CifsNbtstat object will be returned with the vserver
    /// attribute and nbtstat output attribute set.
    ///  
    /// If IP, netmask and name server IP address are provided,
    /// an error will be returned since the seed value to the nbtstat
    /// command does not make sense.
    /// </summary>
    [XmlRoot("cifs-nbtstat-get-iter")]
    public partial class CifsNbtstatGetIter : NaApi<CifsNbtstatGetIterResult>
    {
        private CifsNbtstat DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsNbtstat QueryField;
        private string TagField;

        #region Properties
        /// <summary>
        /// <para>
        /// The desired-attributes element.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsNbtstat DesiredAttributes
        {
            // What this call does depends on the attributes requested. With only vserver set,
            // nbtstat runs and one record comes back with vserver and the output set.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>
        /// The maximum number of records to return in this call.
        /// If vserver is specified, max-records is set to 1.
        /// </para>
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                // The value is stored as given, and the stated change to 1 when vserver is
                // specified is not made here. Any assignment raises MaxRecordsSpecified.
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The query element.
        /// </para>
        /// </summary>
        [XmlElement("query")]
        public CifsNbtstat Query
        {
            // Giving IP, netmask and name server IP together is stated to return an error, because
            // the nbtstat seed would not make sense.
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag from previous call.
        /// </para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Pass the previous result's NextTag to continue listing CifsNbtstat records.
            get { return TagField; }
            set { TagField = value; }
        }
        #endregion

    }

    [XmlRoot("results")]
    public partial class CifsNbtstatGetIterResult : ApiResult
    {
        private CifsNbtstat[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties
        /// <summary>
        /// <para>
        /// The attributes-list element.
        /// </para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-nbtstat")]
        public CifsNbtstat[] AttributesList
        {
            // When only vserver was queried, expect exactly one element here.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag for the next call.
        /// </para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// <para>
        /// Number of records returned in the API call.
        /// </para>
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords
        {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        #endregion

    }
}
