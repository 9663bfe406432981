namespace GaldaLor.Filer.Nfs {
    using System = global::System;
using System;
using global::System.IO;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// NFSv2 client statistics of the caller - the filer that issues this API to
/// all the filers the caller has mounted. Reported under the 'nfsstats-nfs2'
/// hierarchy in the PCP counter manger.
/// </summary>
[XmlRoot("nfsv2-client-stats-info")]
public class Nfsv2ClientStatsInfo: NaSerializable {
    /// <summary>NFS v2 'Create' or 'MakeDirectory' requests</summary>
  [XmlElement("create-ops")]
    public System.Nullable<decimal> CreateOps { get; set; }

    /// <summary>NFS v2 'Get Attributes' requests</summary>
  [XmlElement("getattr-ops")]
    public System.Nullable<decimal> GetattrOps { get; set; }

    /// <summary>
    /// NFS v2 'Link' (create an additional directory entry) requests
    /// </summary>
  [XmlElement("link-ops")]
    public System.Nullable<decimal> LinkOps { get; set; }

    /// <summary>NFS v2 'Lookup' requests</summary>
  [XmlElement("lookup-ops")]
    public System.Nullable<decimal> LookupOps { get; set; }

    /// <summary>NFS v2 'Create directory' requests</summary>
  [XmlElement("mkdir-ops")]
    public System.Nullable<decimal> MkdirOps { get; set; }

    /// <summary>NFS v2 'Null' requests</summary>
  [XmlElement("null-ops")]
    public System.Nullable<decimal> NullOps { get; set; }

    /// <summary>NFS v2 'Read' requests</summary>
  [XmlElement("read-ops")]
    public System.Nullable<decimal> ReadOps { get; set; }

    /// <summary>NFS v2 'Read Directory' requests</summary>
  [XmlElement("readdir-ops")]
    public System.Nullable<decimal> ReaddirOps { get; set; }

    /// <summary>NFS v2 'Read Link' (read symbolic link) requests</summary>
  [XmlElement("readlink-ops")]
    public System.Nullable<decimal> ReadlinkOps { get; set; }

    /// <summary>NFS v2 'Remove' requests</summary>
  [XmlElement("remove-ops")]
    public System.Nullable<decimal> RemoveOps { get; set; }

    /// <summary>NFS v2 'Rename' requests</summary>
  [XmlElement("rename-ops")]
    public System.Nullable<decimal> RenameOps { get; set; }

    /// <summary>NFS v2 'Remove Directory' requests</summary>
  [XmlElement("rmdir-ops")]
    public System.Nullable<decimal> RmdirOps { get; set; }

    /// <summary>NFS v2 'Root' requests</summary>
  [XmlElement("root-ops")]
    public System.Nullable<decimal> RootOps { get; set; }

    /// <summary>NFS v2 'Set Attributes' requests</summary>
  [XmlElement("setattr-ops")]
    public System.Nullable<decimal> SetattrOps { get; set; }

    /// <summary>
    /// NFS v2 'Get File System' (display statistics) requests
    /// </summary>
  [XmlElement("statfs-ops")]
    public System.Nullable<decimal> StatfsOps { get; set; }

    /// <summary>NFS v2 'Symbolic Link' requests</summary>
  [XmlElement("symlink-ops")]
    public System.Nullable<decimal> SymlinkOps { get; set; }

    /// <summary>NFS v2 'Write Cache' requests</summary>
  [XmlElement("wrcache-ops")]
    public System.Nullable<decimal> WrcacheOps { get; set; }

    /// <summary>NFS v2 'Write' requests</summary>
  [XmlElement("write-ops")]
    public System.Nullable<decimal> WriteOps { get; set; }
} }
