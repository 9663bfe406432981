using System;

namespace GaldaLor.Filer.Cluster.System
{
    /// <summary>
    ///<para>The ONTAP release version</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("system-get-version")]
    public class SystemGetVersion : NaApi<SystemGetVersionResult>
    {
    }

    /// <summary>
    /// Response object of the <see cref="SystemGetVersion" /> action.
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemGetVersionResult : ApiResult
    {
        private global::System.Nullable<long> BuildTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BuildTimestampSpecified;
        private global::System.Nullable<bool> IsClusteredField;
        private GaldaLor.Filer.Cluster.System.NodeVersionDetailInfo[] NodeVersionDetailsField;
        private string VersionField;
        private GaldaLor.Filer.Cluster.System.SystemVersionTuple VersionTupleField;
        /// <summary>
        ///<para>Specifies the time when image build is completed. It will
        ///indicate the time since epoch (i.e January 1, 1970)
        ///with second accuracy.
        /// </para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("build-timestamp")]
        public global::System.Nullable<long> BuildTimestamp
        {
            get
            {
                // Seconds since the Unix epoch. On .NET 4.5, convert with new DateTime(1970, 1, 1,
                // 0, 0, 0, DateTimeKind.Utc).AddSeconds(value); 86400 is one day after the epoch.
                return this.BuildTimestampField;
            }
            set
            {
                this.BuildTimestampField = value;
                // Raised on any assignment, null included.
                this.BuildTimestampSpecified = true;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: bool, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-clustered")]
        public global::System.Nullable<bool> IsClustered
        {
            get
            {
                // When this is true, Version holds only the word "clustered", so take numbers from
                // VersionTuple instead.
                return this.IsClusteredField;
            }
            set
            {
                this.IsClusteredField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Attributes: non-null, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("node-version-details")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("node-version-detail-info")]
        public GaldaLor.Filer.Cluster.System.NodeVersionDetailInfo[] NodeVersionDetails
        {
            get
            {
                // May be null when node-version-details is absent from the response.
                return this.NodeVersionDetailsField;
            }
            set
            {
                this.NodeVersionDetailsField = value;
            }
        }

        /// <summary>
        ///<para>When <is-clustered> is FALSE, the output contains the ONTAP release
        ///version information of the system. When <is-clustered> is TRUE,
        ///the output contains string "clustered" as a release version.</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Attributes: non-null, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("version-tuple")]
        public GaldaLor.Filer.Cluster.System.SystemVersionTuple VersionTuple
        {
            get
            {
                return this.VersionTupleField;
            }
            set
            {
                this.VersionTupleField = value;
            }
        }
    }
}
