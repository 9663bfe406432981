/*
 * Request for nfs-exportfs-fence-disable, carrying the hosts and paths to unfence plus three
 * optional switches. The host and path lists are written as wrapper elements holding
 * exports-hostname-info and pathname-info children. Each bool? switch is emitted only after its
 * setter has raised the matching Specified flag. The results type adds no members.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Snaplock;

namespace GaldaLor.Filer.Nfs
{
    [XmlRoot("nfs-exportfs-fence-disable", Namespace = "")]
    public partial class NfsExportfsFenceDisable : NaApi<NfsExportfsFenceDisableResult>
    {
        private bool? AllPathnamesField;
        /// <summary>
        /// Read by XmlSerializer by naming convention; while false, all-pathnames is left out of
        /// the request even if the property holds a value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllPathnamesSpecified;
        private ExportsHostnameInfo[] FencedHostsField;
        private PathnameInfo[] FencedPathsField;
        private bool? PersistentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
        private bool? RemoveLocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RemoveLocksSpecified;
        [XmlElement("all-pathnames", Namespace = "")]
        public bool? AllPathnames
        {
            get { return AllPathnamesField; }
            set
            {
                AllPathnamesField = value;
                // Any assignment, null included, raises the flag; reset AllPathnamesSpecified to
                // false to stop emitting the element.
                AllPathnamesSpecified = true;
            }
        }
        /// <summary>
        /// Produces a fenced-hosts wrapper with one exports-hostname-info child per array entry, in
        /// array order.
        /// </summary>
        [XmlArray("fenced-hosts", Namespace = "")]
        [XmlArrayItem("exports-hostname-info", Namespace = "")]
        public ExportsHostnameInfo[] FencedHosts
        {
            get { return FencedHostsField; }
            set { FencedHostsField = value;  }
        }
        [XmlArray("fenced-paths", Namespace = "")]
        [XmlArrayItem("pathname-info", Namespace = "")]
        public PathnameInfo[] FencedPaths
        {
            get { return FencedPathsField; }
            set { FencedPathsField = value;  }
        }
        [XmlElement("persistent", Namespace = "")]
        public bool? Persistent
        {
            get { return PersistentField; }
            set
            {
                PersistentField = value;
                // Same rule as AllPathnames: assigning Persistent is what makes the persistent
                // element appear in the request.
                PersistentSpecified = true;
            }
        }
        [XmlElement("remove-locks", Namespace = "")]
        public bool? RemoveLocks
        {
            get { return RemoveLocksField; }
            set
            {
                RemoveLocksField = value;
                RemoveLocksSpecified = true;
            }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class NfsExportfsFenceDisableResult : ApiResult
    {
    }
}
