/*
 * Maps the lun-create-from-snapshot request and its result. The request names a target path, a
 * snapshot LUN path, a type string and an optional space reservation flag. The result returns one
 * actual size as a nullable decimal. Only SpaceReservationEnabled has a Specified flag, so it is
 * the one value XmlSerializer omits until the caller assigns it. The path and type strings are
 * omitted only when they are null.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Lun
{
    using System = global::System;
    using global::System.Linq;

    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("lun-create-from-snapshot")]
    public partial class LunCreateFromSnapshot : NaApi<LunCreateFromSnapshotResult>
    {
        private string PathField;
        private string SnapshotLunPathField;
        private bool? SpaceReservationEnabledField;
        /// <summary>
        /// The setter raises this flag, including when null is assigned. Write false here to stop
        /// sending space-reservation-enabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceReservationEnabledSpecified;
        private string TypeField;
        [global::System.Xml.Serialization.XmlElement("path")]
        public string Path
        {
            get
            {
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("snapshot-lun-path")]
        public string SnapshotLunPath
        {
            get
            {
                return this.SnapshotLunPathField;
            }
            set
            {
                this.SnapshotLunPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("space-reservation-enabled")]
        public bool? SpaceReservationEnabled
        {
            get
            {
                return this.SpaceReservationEnabledField;
            }
            set
            {
                this.SpaceReservationEnabledField = value;
                this.SpaceReservationEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("type")]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing lun-create-from-snapshot
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class LunCreateFromSnapshotResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// This is a decimal rather than a long, so sizes beyond the long range still parse. It is
        /// null when the response omits actual-size.
        /// </summary>
        private decimal? ActualSizeField;
        [System.Xml.Serialization.XmlElement("actual-size")]
        public decimal? ActualSize
        {
            get
            {
                return this.ActualSizeField;
            }
            set
            {
                this.ActualSizeField = value;
            }
        }
    }
}

#pragma warning restore 1591
