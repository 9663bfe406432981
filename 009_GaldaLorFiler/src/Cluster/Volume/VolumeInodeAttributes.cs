using System;

namespace GaldaLor.Filer.Cluster.Volume
{
    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("volume-inode-attributes")]
    public partial class VolumeInodeAttributes : NaSerializable
    {
        private string BlockTypeField;
        private global::System.Nullable<decimal> FilesPrivateUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesPrivateUsedSpecified;
        private global::System.Nullable<decimal> FilesTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesTotalSpecified;
        private global::System.Nullable<decimal> FilesUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesUsedSpecified;
        private global::System.Nullable<decimal> InodefilePrivateCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodefilePrivateCapacitySpecified;
        private global::System.Nullable<decimal> InodefilePublicCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodefilePublicCapacitySpecified;
        /// <summary>
        ///<para>
        ///The value of this element indicates whether the inode file associated
        ///with this volume is 32-bit or 64-bit.
        ///The value "32_bit" that
        ///indicates the FlexVol volume uses a 32-bit inode file. The value
        ///"64_bit" indicates the volume uses a 64-bit inode file.
        /// </para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("block-type")]
        public string BlockType
        {
            get
            {
                // The values use an underscore, "32_bit" and "64_bit", and are compared as plain
                // strings.
                return this.BlockTypeField;
            }
            set
            {
                this.BlockTypeField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the number of system files in the volume.
        ///</para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("files-private-used")]
        public global::System.Nullable<decimal> FilesPrivateUsed
        {
            get
            {
                return this.FilesPrivateUsedField;
            }
            set
            {
                this.FilesPrivateUsedField = value;
                // Raised on any assignment, null included.
                this.FilesPrivateUsedSpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the maximum number of user-visible files that this volume
        ///can currently hold. The value of this element is the
        ///maximum number of files that can currently be stored in this volume.
        /// Note that you can increase this value using the "maxfiles" command.
        /// 
        ///</para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("files-total")]
        public global::System.Nullable<decimal> FilesTotal
        {
            get
            {
                // Remaining room is FilesTotal - FilesUsed: 31122 total and 101 used leaves 31021.
                // If either side is null, the lifted decimal subtraction yields null.
                return this.FilesTotalField;
            }
            set
            {
                this.FilesTotalField = value;
                this.FilesTotalSpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the number of files that currently exist in the volume.
        /// Inodes are
        ///allocated for special metadata files at the time of volume creation.
        /// Note that this counter is computed dynamically and thus the value returned
        /// through ONTAPI may not be the same as that returned through certain
        /// interfaces such as nfsstat.
        ///</para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("files-used")]
        public global::System.Nullable<decimal> FilesUsed
        {
            get
            {
                return this.FilesUsedField;
            }
            set
            {
                // Computed by the server at read time, so two reads can differ.
                this.FilesUsedField = value;
                this.FilesUsedSpecified = true;
            }
        }

        /// <summary>
        ///<para>Number of blocks used by the flexible volume inodefile</para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("inodefile-private-capacity")]
        public global::System.Nullable<decimal> InodefilePrivateCapacity
        {
            get
            {
                // Counts blocks, not bytes. A byte figure needs a block size, which this class
                // does not carry.
                return this.InodefilePrivateCapacityField;
            }
            set
            {
                this.InodefilePrivateCapacityField = value;
                this.InodefilePrivateCapacitySpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Number of blocks used by the inodefile of the associated aggregate.
        ///This is the number of blocks in a container
        ///file for this volume.
        /// </para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("inodefile-public-capacity")]
        public global::System.Nullable<decimal> InodefilePublicCapacity
        {
            get
            {
                // Also a block count, here for the aggregate's container file; it is not
                // comparable to InodefilePrivateCapacity byte for byte.
                return this.InodefilePublicCapacityField;
            }
            set
            {
                this.InodefilePublicCapacityField = value;
                this.InodefilePublicCapacitySpecified = true;
            }
        }
    }
}
