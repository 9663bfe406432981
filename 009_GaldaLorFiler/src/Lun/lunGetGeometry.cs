/*
 * Asks for the geometry of the LUN at a given path and maps the reply into six nullable numbers.
 * Four ints give the bytes per sector and the cylinder, track and sector counts, while size and
 * max resize size are decimals. Any element missing from the reply stays null, so callers must
 * check HasValue before using a value.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("lun-get-geometry", Namespace="", IsNullable=false)]
    public partial class LunGetGeometry : NaApi<LunGetGeometryResult> {
        private string PathField;
        [global::System.Xml.Serialization.XmlElement("path", typeof(string))]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunGetGeometryResult : ApiResult {
        /// <summary>
        /// Multiplying the four int geometry values can overflow int. For example, 512 x 63 x 255 x
        /// 1000 is 8,225,280,000, which is above int's 2,147,483,647, so widen to long or decimal
        /// before multiplying.
        /// </summary>
        private int? BytesPerSectorField;
        private int? CylindersField;
        /// <summary>
        /// Decimal, like Size, so large values parse without the overflow an int element would hit.
        /// </summary>
        private decimal? MaxResizeSizeField;
        private int? SectorsPerTrackField;
        private decimal? SizeField;
        private int? TracksPerCylinderField;
        [System.Xml.Serialization.XmlElement("bytes-per-sector")]
        public int? BytesPerSector
        {
            get { return BytesPerSectorField; }
            set { BytesPerSectorField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("cylinders")]
        public int? Cylinders
        {
            get { return CylindersField; }
            set { CylindersField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("max-resize-size")]
        public decimal? MaxResizeSize
        {
            get { return MaxResizeSizeField; }
            set { MaxResizeSizeField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("sectors-per-track")]
        public int? SectorsPerTrack
        {
            get { return SectorsPerTrackField; }
            set { SectorsPerTrackField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("size")]
        public decimal? Size
        {
            get { return SizeField; }
            set { SizeField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("tracks-per-cylinder")]
        public int? TracksPerCylinder
        {
            get { return TracksPerCylinderField; }
            set { TracksPerCylinderField = value; }
        }
    }
}
