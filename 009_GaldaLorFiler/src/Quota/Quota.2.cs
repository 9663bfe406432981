namespace GaldaLor.Filer.Quota {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Contains quota information</summary>
[XmlRoot("quota")]
public class Quota: NaSerializable {
    /// <summary>Hard limit on the amount of disk space</summary>
  [XmlElement("disk-limit")]
    public string DiskLimit { get; set; }

    /// <summary>Amount of disk space in use</summary>
  [XmlElement("disk-used")]
    public string DiskUsed { get; set; }

    /// <summary>Limit on the number of files allowed.</summary>
  [XmlElement("file-limit")]
    public string FileLimit { get; set; }

    /// <summary>Number of files in use.</summary>
  [XmlElement("files-used")]
    public string FilesUsed { get; set; }

    /// <summary>
    /// Quota target (pathname of qtree, group name, or username)
    /// </summary>
  [XmlElement("quota-target")]
    public string QuotaTarget { get; set; }

    /// <summary>Type of quota (user, group, tree)</summary>
  [XmlElement("quota-type")]
    public string QuotaType { get; set; }

    /// <summary>
    /// List of quota users. Only set when quota type is user and when users are
    /// defined by a username.  This element will not be present if users are
    /// defined by UNIX UIDs.
    /// </summary>
  [XmlArray("quota-users")]
  [XmlArrayItem("quota-user")]
    public QuotaUser[] QuotaUsers { get; set; }

    /// <summary>Soft limit on the amount of disk space</summary>
  [XmlElement("soft-disk-limit")]
    public string SoftDiskLimit { get; set; }

    /// <summary>Soft limit on the number of files.</summary>
  [XmlElement("soft-file-limit")]
    public string SoftFileLimit { get; set; }

    /// <summary>
    /// Threshold for generating quota full event messages. Only set if a
    /// threshold for this quota is defined.
    /// </summary>
  [XmlElement("threshold")]
    public string Threshold { get; set; }

    /// <summary>
    /// Qtree part of quota's filer path. Only set if the quota is on a qtree.
    /// </summary>
  [XmlElement("tree")]
    public string Tree { get; set; }

    /// <summary>
    /// Tail of the vfiler path of the volume on which this quota is defined.
    /// Only set if the volume on which the quota is defined is in a non-default
    /// vfiler.
    /// </summary>
  [XmlElement("vfiler")]
    public string Vfiler { get; set; }

    /// <summary>
    /// Volume part of quota's filer path. This field is set only if the quota
    /// is defined in a volume in the /vol directory(ie. the volume is not being
    /// exported as a root volume by Data ONTAP).
    /// </summary>
  [XmlElement("volume")]
    public string Volume { get; set; }
} }
