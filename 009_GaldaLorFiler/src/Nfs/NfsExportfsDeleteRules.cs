/*
 * Builds a nfs-exportfs-delete-rules request that carries a flag to delete every export in the
 * current vserver, a list of pathnames, and flags for the persistent exports file and verbose
 * error output. It derives from NaApi with NfsExportfsDeleteRulesResult as its reply type, and XML
 * serialization turns the properties that are set into child elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Nfs
{
    using System = global::System;
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>PERMISSION_DENIED</li>
    /// <li>ERROR.EXPORTFS_NO_SUCH_PATHNAME</li>
    /// <li>ERROR.EXPORTFS_OPERATION_FAILED</li>
    /// <li>ERROR.EXPORTFS_OPERATION_FAILED_STALE_HANDLE</li>
    /// <li>ERROR.EXPORTFS_NO_WRITABLE_PATHNAME</li>
    /// <li>ERROR.EXPORTFS_CLUSTER_ERROR</li>
    /// <li>ERROR.EXPORTFS_PERSISTENT_TOKEN_ERROR</li>
    /// <li>ERRORS.NFS_MODIFY_IN_PROCESS</li>
    /// <li>ERRORS.NFS_STATUS_CHANGE_FAILED</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("nfs-exportfs-delete-rules")]
    public partial class NfsExportfsDeleteRules : NaApi<NfsExportfsDeleteRulesResult>
    {
        private global::System.Nullable<bool> AllPathnamesField;
        /// <summary>
        /// XmlSerializer writes all-pathnames only while this flag is true; the property setter
        /// raises it on any assignment, and nothing here clears it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllPathnamesSpecified;
        /// <summary>
        /// Pathname entries use the Snaplock PathnameInfo type, the same type as the result's
        /// deleted and unexported lists.
        /// </summary>
        private GaldaLor.Filer.Snaplock.PathnameInfo[] PathnamesField;
        private global::System.Nullable<bool> PersistentField;
        /// <summary>
        /// Works like AllPathnamesSpecified: false by default, so persistent is left out until the
        /// property is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
        private global::System.Nullable<bool> VerboseField;
        /// <summary>
        /// Controls the verbose element in the same way and is set by the Verbose setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        #region Properties
        /// <summary>
        /// <para>Delete all exports in the current vserver.</para>
        ///  <para>Default: false</para>
        /// </summary>
        [XmlElement("all-pathnames")]
        public System.Nullable<bool> AllPathnames 
        { 
            get { return this.AllPathnamesField; }
            set 
            { 
                this.AllPathnamesField = value;
                // Marks the element for output even when the assigned value is null; the only way
                // shown to omit it again is to reset AllPathnamesSpecified to false directly.
                this.AllPathnamesSpecified = true;
            } 
        }

        /// <summary>
        /// <para>List of pathnames to delete.</para>
        /// </summary>
        [XmlArray("pathnames")]
        [XmlArrayItem("pathname-info")]
        public GaldaLor.Filer.Snaplock.PathnameInfo[] Pathnames 
        { 
            get { return this.PathnamesField; }
            set 
            { 
                this.PathnamesField = value;
            } 
        }

        /// <summary>
        /// <para>Delete from the persistent exports file as well.</para>
        ///  <para>Default: false</para>
        /// </summary>
        [XmlElement("persistent")]
        public System.Nullable<bool> Persistent 
        { 
            get { return this.PersistentField; }
            set 
            { 
                this.PersistentField = value;
                this.PersistentSpecified = true;
            } 
        }

        /// <summary>
        /// <para>Affects the output in errno-info.</para>
        ///  <para>Default: false</para>
        /// </summary>
        [XmlElement("verbose")]
        public System.Nullable<bool> Verbose 
        { 
            get { return this.VerboseField; }
            set 
            { 
                this.VerboseField = value;
                this.VerboseSpecified = true;
            } 
        }
        #endregion
    }
}
