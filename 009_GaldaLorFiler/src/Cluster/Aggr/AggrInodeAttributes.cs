/*
 * Maps the nine inode and file-count values of the aggr-inode-attributes element to properties for
 * XmlSerializer, one child element per property. Each value sits in a nullable private field
 * behind a property, and each has a public Specified flag. XmlSerializer writes an element only
 * while its flag is true, and sets the flag when it reads that element. The setters raise the
 * flag, so assigning a value is enough to get it written. To leave an element out again, a caller
 * must set its flag back to false.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("aggr-inode-attributes")]
    public partial class AggrInodeAttributes : NaSerializable {
        /// <summary>
        /// Eight of the nine counts are nullable decimal, so a value wider than long can still be
        /// read and written. The field stays null until a value is read or assigned.
        /// </summary>
        private global::System.Nullable<decimal> FilesPrivateUsedField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself. XmlSerializer pairs it with
        /// FilesPrivateUsed by its name and reads it before writing that element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesPrivateUsedSpecified;
        private global::System.Nullable<decimal> FilesTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesTotalSpecified;
        private global::System.Nullable<decimal> FilesUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesUsedSpecified;
        private global::System.Nullable<decimal> InodefilePrivateCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodefilePrivateCapacitySpecified;
        private global::System.Nullable<decimal> InodefilePublicCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodefilePublicCapacitySpecified;
        private global::System.Nullable<decimal> MaxfilesAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxfilesAvailableSpecified;
        private global::System.Nullable<decimal> MaxfilesPossibleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxfilesPossibleSpecified;
        private global::System.Nullable<decimal> MaxfilesUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxfilesUsedSpecified;
        /// <summary>
        /// This is the only int-typed value in the class. Element text such as 42 reads as 42, but
        /// 42.5 cannot be read into it and fails deserialization.
        /// </summary>
        private global::System.Nullable<int> PercentInodeUsedCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentInodeUsedCapacitySpecified;
        
        /// <summary>
        /// The element name in the attribute is what reaches the wire, so renaming the property
        /// does not change the XML, but editing this string does.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("files-private-used")]
        public System.Nullable<decimal> FilesPrivateUsed {
            get {
                return this.FilesPrivateUsedField;
            }
            set {
                // The flag is raised even when the value is null, so assigning null does not by
                // itself drop the element; set FilesPrivateUsedSpecified to false for that.
                this.FilesPrivateUsedField = value;
                this.FilesPrivateUsedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("files-total")]
        public System.Nullable<decimal> FilesTotal {
            get {
                return this.FilesTotalField;
            }
            set {
                // The Specified flags are independent of one another. Setting FilesTotal marks
                // only files-total for output and leaves the other eight flags as they were.
                this.FilesTotalField = value;
                this.FilesTotalSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("files-used")]
        public System.Nullable<decimal> FilesUsed {
            get {
                return this.FilesUsedField;
            }
            set {
                this.FilesUsedField = value;
                this.FilesUsedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("inodefile-private-capacity")]
        public System.Nullable<decimal> InodefilePrivateCapacity {
            get {
                return this.InodefilePrivateCapacityField;
            }
            set {
                this.InodefilePrivateCapacityField = value;
                this.InodefilePrivateCapacitySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("inodefile-public-capacity")]
        public System.Nullable<decimal> InodefilePublicCapacity {
            get {
                return this.InodefilePublicCapacityField;
            }
            set {
                this.InodefilePublicCapacityField = value;
                this.InodefilePublicCapacitySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maxfiles-available")]
        public System.Nullable<decimal> MaxfilesAvailable {
            get {
                return this.MaxfilesAvailableField;
            }
            set {
                this.MaxfilesAvailableField = value;
                this.MaxfilesAvailableSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maxfiles-possible")]
        public System.Nullable<decimal> MaxfilesPossible {
            get {
                return this.MaxfilesPossibleField;
            }
            set {
                this.MaxfilesPossibleField = value;
                this.MaxfilesPossibleSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maxfiles-used")]
        public System.Nullable<decimal> MaxfilesUsed {
            get {
                return this.MaxfilesUsedField;
            }
            set {
                // Nothing here relates MaxfilesUsed to MaxfilesAvailable or MaxfilesPossible. Each
                // value is stored exactly as assigned or read, with no check that one is below
                // another.
                this.MaxfilesUsedField = value;
                this.MaxfilesUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// The name percent does not bound the value. The property accepts any int, including
        /// negatives or values over 100.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("percent-inode-used-capacity")]
        public System.Nullable<int> PercentInodeUsedCapacity {
            get {
                return this.PercentInodeUsedCapacityField;
            }
            set {
                this.PercentInodeUsedCapacityField = value;
                this.PercentInodeUsedCapacitySpecified = true;
            }
        }
    }
}
