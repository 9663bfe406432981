using System.Xml.Serialization;


namespace GaldaLor.Filer.File
{
/// <summary>
/// Attributes of a file.
/// </summary>
[XmlRoot("file-info")]
public class FileInfo : GaldaLor.NaSerializable
{

	/// <summary>
	/// Accessed timestamp (in seconds since 1-Jan-1970 UTC) of the file.
	/// </summary>
	[XmlElement("accessed-timestamp")]
	public long? AccessedTimestamp { get; set; }

	/// <summary>
	/// Access control-list type.
	/// </summary>
	[XmlElement("acl-type")]
	public string AclType { get; set; }

	/// <summary>
	/// Number of bytes used to store data in the file.
	/// </summary>
	[XmlElement("bytes-used")]
	public decimal? BytesUsed
	{
		get { return bytesUsed; }
		// Assigning BytesUsed, even null, sets BytesUsedSpecified. XmlSerializer writes the
		// element only while that flag is true, and it goes through this setter when reading, so a
		// parsed reply sets the flag too.
		set { bytesUsed = value; BytesUsedSpecified = true; }
	}
	private decimal? bytesUsed;
	/// <summary>
	/// XmlIgnore keeps the flag itself out of the XML. XmlSerializer pairs it with BytesUsed by the
	/// Specified suffix, so renaming either one breaks the pairing.
	/// </summary>
	[XmlIgnore]
	public bool BytesUsedSpecified;

	/// <summary>
	/// Changed timestamp (in seconds since 1-Jan-1970 UTC) of the file.
	/// </summary>
	[XmlElement("changed-timestamp")]
	public long? ChangedTimestamp { get; set; }

	/// <summary>
	/// Creation timestamp (in seconds since 1-Jan-1970 UTC) of the file.
	/// </summary>
	[XmlElement("creation-timestamp")]
	public long? CreationTimestamp { get; set; }

	/// <summary>
	/// Number of bytes in the file.
	/// </summary>
	[XmlElement("file-size")]
	public decimal? FileSize { get; set; }

	/// <summary>
	/// File type.
	/// </summary>
	[XmlElement("file-type")]
	public string FileType { get; set; }

	/// <summary>
	/// File group identifier.
	/// </summary>
	[XmlElement("group-id")]
	public long? GroupId { get; set; }

	/// <summary>
	/// Links-to-inode count of the file.
	/// </summary>
	[XmlElement("hard-links-count")]
	public long? HardLinksCount { get; set; }

	/// <summary>
	/// Generation count of the file.
	/// </summary>
	[XmlElement("inode-gen-number")]
	public long? InodeGenNumber
	{
		get { return inodeGenNumber; }
		// Same rule as BytesUsed. Clearing InodeGenNumberSpecified after an assignment drops the
		// element again without losing the stored value.
		set { inodeGenNumber = value; InodeGenNumberSpecified = true; }
	}
	private long? inodeGenNumber;
	[XmlIgnore]
	public bool InodeGenNumberSpecified;

	/// <summary>
	/// i-node number of the file.
	/// </summary>
	[XmlElement("inode-number")]
	public long? InodeNumber { get; set; }

	/// <summary>
	/// Specifies if the file is empty or not.
	/// </summary>
	[XmlElement("is-empty")]
	public bool? IsEmpty
	{
		get { return isEmpty; }
		// IsEmpty, IsJunction and IsVmAligned follow the same rule. An assigned false is still
		// written, so only the flag decides whether the element is left out.
		set { isEmpty = value; IsEmptySpecified = true; }
	}
	private bool? isEmpty;
	[XmlIgnore]
	public bool IsEmptySpecified;

	/// <summary>
	/// Specifies if this file is a junction to another volume.
	/// </summary>
	[XmlElement("is-junction")]
	public bool? IsJunction
	{
		get { return isJunction; }
		set { isJunction = value; IsJunctionSpecified = true; }
	}
	private bool? isJunction;
	[XmlIgnore]
	public bool IsJunctionSpecified;

	/// <summary>
	/// Specifies if this file is a vmware-aligned disk.
	/// </summary>
	[XmlElement("is-vm-aligned")]
	public bool? IsVmAligned
	{
		get { return isVmAligned; }
		set { isVmAligned = value; IsVmAlignedSpecified = true; }
	}
	private bool? isVmAligned;
	[XmlIgnore]
	public bool IsVmAlignedSpecified;

	/// <summary>
	/// Modified timestamp (in seconds since 1-Jan-1970 UTC) of the file.
	/// </summary>
	[XmlElement("modified-timestamp")]
	public long? ModifiedTimestamp { get; set; }

	/// <summary>
	/// Name of the file.
	/// </summary>
	[XmlElement("name")]
	public string Name { get; set; }

	/// <summary>
	/// Owner identifier of the file.
	/// </summary>
	[XmlElement("owner-id")]
	public long? OwnerId { get; set; }

	/// <summary>
	/// Unix-style permission of the file.
	/// </summary>
	[XmlElement("perm")]
	public string Perm { get; set; }
}

}
