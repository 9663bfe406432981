using GaldaLor.Filer.Vserver.File;

namespace GaldaLor.Filer.Vserver.File {
	using System = global::System;

	/// <summary>
	/// Class to use for calling FileCreateSymlink.
	/// 
	/// The file-create-symlink API allows you to create a symbolic link in a qtree.
	/// 
	/// A symlink can be created in a qtree managed in either UNIX or NTFS security
	/// mode although it does nothing.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("file-create-symlink")]
	public partial class FileCreateSymlink : GaldaLor.NaApi<FileCreateSymlinkResult> {
        private string PathField;
        private string SymlinkField;
        /// <summary>
        /// Path to the symbolic link<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("path")]
        public string Path { 
            // The place where the link itself is created. The target goes in Symlink, so swapping
            // the two reverses the link.
            get { return PathField; }
            set { PathField = value; }
        }


        /// <summary>
        /// Path to the target of the symbolic link<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("symlink")]
        public string Symlink { 
            // The target path stored in the link. No existence check is made here.
            get { return SymlinkField; }
            set { SymlinkField = value; }
        }

	}
}
