/*
 * Models the "autosupport-invoke-splog" request, which takes four optional parameters. Force and
 * LogSequence are nullable values with flags, and RemoteNode and Uri are strings. The reply class
 * declares no members of its own.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    using System = global::System;
    [XmlRootAttribute("autosupport-invoke-splog")]
    public partial class AutosupportInvokeSplog : NaApi<AutosupportInvokeSplogResult>
    {
        private global::System.Nullable<bool> ForceField;
        /// <summary>
        /// Force is left out of the request until it is assigned. After that, true or false is sent
        /// as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private global::System.Nullable<long> LogSequenceField;
        /// <summary>
        /// LogSequence follows the same pattern. Its setter raises this flag, so a sequence number
        /// of 0 is still sent once it has been set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogSequenceSpecified;
        /// <summary>
        /// RemoteNode and Uri are plain strings with no flag or format check. A null value leaves
        /// the element out.
        /// </summary>
        private string RemoteNodeField;
        private string UriField;

        #region Properties

        [XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get { return ForceField; }
            set { ForceField = value; ForceSpecified = true; }
        }
        
        [XmlElementAttribute("log-sequence")]
        public System.Nullable<long> LogSequence {
            get { return LogSequenceField; }
            set { LogSequenceField = value; LogSequenceSpecified = true; }
        }
        
        [XmlElementAttribute("remote-node")]
        public string RemoteNode {
            get { return RemoteNodeField; }
            set { RemoteNodeField = value; }
        }
        
        [XmlElementAttribute("uri")]
        public string Uri {
            get { return UriField; }
            set { UriField = value; }
        }

        #endregion
    }
    
    /// <summary>
    /// Declares no members of its own and exists as the reply type named by AutosupportInvokeSplog.
    /// </summary>
    [XmlRootAttribute("results")]
    public class AutosupportInvokeSplogResult : ApiResult
    {
    }
}
