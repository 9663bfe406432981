using GaldaLor.Filer.Vserver.File;

namespace GaldaLor.Filer.Vserver.File {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as an input object to FileDiskUsage.
	/// and, 
	/// Construct an instance of this class to use as an input object to InodeGet.
	/// Type contains the holes range information for sparse files i.e. hole-start and hole-size
	/// </summary>
	[System.Xml.Serialization.XmlRoot("hole-range-info")]
	public partial class HoleRangeInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<decimal> HoleSizeField;
        private global::System.Nullable<decimal> HoleStartField;
        /// <summary>
        /// The size of the hole in the file in bytes<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("hole-size")]
        public System.Nullable<decimal> HoleSize { 
            // The hole size in bytes. For example, a start of 4096 with a size of 8192 covers
            // bytes 4096 through 12287. Decimal holds values beyond the range of long.
            get { return HoleSizeField; }
            set { HoleSizeField = value; }
        }


        /// <summary>
        /// Starting offset of the sparse file entry in bytes<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("hole-start")]
        public System.Nullable<decimal> HoleStart { 
            // The byte offset where the hole begins. Assignment here touches no specified flag.
            get { return HoleStartField; }
            set { HoleStartField = value; }
        }
	}
}
