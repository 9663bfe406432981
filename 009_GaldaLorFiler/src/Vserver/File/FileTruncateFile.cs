using GaldaLor.Filer.Vserver.File;

namespace GaldaLor.Filer.Vserver.File {
	using System = global::System;

	/// <summary>
	/// Class to use for calling FileTruncateFile.
	/// This API allows for truncating a file to a specified size
	/// If the specified file size is larger than the current size of the file, then the file is extended
	/// to the specified size with the new space filled with zero's. If the size specified is smaller than
	/// the current size of the file then it is truncated to specified size.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("file-truncate-file")]
	public partial class FileTruncateFile : GaldaLor.NaApi<FileTruncateFileResult> {
        private string PathField;
        private global::System.Nullable<decimal> SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        /// <summary>
        /// Full path to the file including the filename<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("path")]
        public string Path { 
            get { return PathField; }
            set { PathField = value; }
        }


        /// <summary>
        /// New file size in bytes<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("size")]
        public System.Nullable<decimal> Size { 
            // In bytes. A larger size extends the file with zeros and a smaller one cuts the tail.
            // For example, a 1000-byte file with Size 4096 gains 3096 zero bytes, and with Size
            // 600 it loses its last 400. Any assignment sets SizeSpecified.
            get { return SizeField; }
            set { SizeField = value; SizeSpecified = true; }
        }

	}
}
