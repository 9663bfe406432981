/*
 * Maps a request that sends a pathname and a reply that returns an actual-pathname, both as plain
 * strings with no parsing. The request carries its result class as the generic argument of NaApi,
 * which is what pairs the two.
 */
namespace GaldaLor.Filer.Nfs {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("nfs-exportfs-storage-path")]
    public class NfsExportfsStoragePath : NaApi<NfsExportfsStoragePathResult> {
        
        private string pathnameField;

        [System.Xml.Serialization.XmlElementAttribute("pathname")]
        public string Pathname {
            get {
                return this.pathnameField;
            }
            set {
                this.pathnameField = value;
            }
        }
    }

    /// <summary>
    /// Bound to a root element named results, a name every result class here shares, so the element
    /// name alone doesn't say which result type applies.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class NfsExportfsStoragePathResult : ApiResult {
        
        private string actualPathnameField;

        [System.Xml.Serialization.XmlElementAttribute("actual-pathname")]
        public string ActualPathname {
            get {
                return this.actualPathnameField;
            }
            set {
                this.actualPathnameField = value;
            }
        }
    }
}
