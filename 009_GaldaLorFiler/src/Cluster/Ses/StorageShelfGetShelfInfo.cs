using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.Ses
{
    using System = global::System;
    /// <summary>
    /// Request for one shelf, named by node, channel and shelf id. The reply binds to
    /// StorageShelfGetShelfInfoResult through the NaApi type argument.
    /// </summary>
    [XmlRoot("storage-shelf-get-shelf-info")]
    public class StorageShelfGetShelfInfo: NaApi<StorageShelfGetShelfInfoResult>
{
///<summary>
///
///<para>Name of the channel to which the shelf is attached </para>
///
///</summary>
[XmlElement("channel-name")]
public string ChannelName
{
get { return this.ChannelNameField;}
set { this.ChannelNameField = value; }
}
/// <summary>
/// Provides storage for the <see cref="ChannelName" /> property.
/// </summary>
private string ChannelNameField;




///<summary>
///
///<para>Name of the node in which the shelf is attached </para>
///
///</summary>
[XmlElement("node-name")]
public string NodeName
{
get { return this.NodeNameField;}
set { this.NodeNameField = value; }
}
/// <summary>
/// Provides storage for the <see cref="NodeName" /> property.
/// </summary>
private string NodeNameField;




///<summary>
///
///<para>Identifier of the shelf </para>
///
///</summary>
[XmlElement("shelf-id")]
public System.Nullable<int> ShelfId
{
get { return this.ShelfIdField;}
// Unlike the result's value fields, this setter raises no Specified flag. Null is the only way to
// leave the id out.
set { this.ShelfIdField = value; }
}
/// <summary>
/// Provides storage for the <see cref="ShelfId" /> property.
/// </summary>
private System.Nullable<int> ShelfIdField;



/// <summary>
/// Initializes a new instance of the <see cref="StorageShelfGetShelfInfo" /> class.
/// </summary>
public StorageShelfGetShelfInfo()
{
}
	}

    /// <summary>
    /// The root is the generic "results" element, so the element name alone does not tell which
    /// reply this is. The type comes from the request's NaApi argument.
    /// </summary>
    [XmlRoot("results")]
    public class StorageShelfGetShelfInfoResult: ApiResult
{
///<summary>
///
///<para>Bay count of the shelf </para>
///
///</summary>
[XmlElement("bay-count")]
public System.Nullable<int> BayCount
{
// Reported separately from BayList. Nothing here checks one against the other's length.
get { return this.BayCountField;}
set { this.BayCountField = value; this.BayCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="BayCount" /> property.
/// </summary>
private System.Nullable<int> BayCountField;

/// <summary>
/// Specifies whether the <see cref="BayCount" property specified.
/// </summary>
[XmlIgnore]
private bool BayCountSpecified;


///<summary>
///
///<para>List of bays of the shelf </para>
///
///</summary>
[XmlArray("bay-list")]
[XmlArrayItem("bay-info")]
public BayInfo[] BayList
{
// Each bay is read from its own bay-info element. Expect null, not an empty array, when bay-list
// is absent.
get { return this.BayListField;}
set { this.BayListField = value; }
}
/// <summary>
/// Provides storage for the <see cref="BayList" /> property.
/// </summary>
private BayInfo[] BayListField;




///<summary>
///
///<para>Disk count of the shelf </para>
///
///</summary>
[XmlElement("disk-count")]
public System.Nullable<int> DiskCount
{
// Null means not reported, and zero means a shelf with no disks. Keep the two apart.
get { return this.DiskCountField;}
set { this.DiskCountField = value; this.DiskCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="DiskCount" /> property.
/// </summary>
private System.Nullable<int> DiskCountField;

/// <summary>
/// Specifies whether the <see cref="DiskCount" property specified.
/// </summary>
[XmlIgnore]
private bool DiskCountSpecified;


///<summary>
///
///<para>Firmware revision number of the ESH-A module in that shelf </para>
///
///</summary>
[XmlElement("firmware-rev-A")]
public string FirmwareRevA
{
// The element names end in an uppercase A or B. XML names are case-sensitive, so a lowercase name
// would not bind.
get { return this.FirmwareRevAField;}
set { this.FirmwareRevAField = value; }
}
/// <summary>
/// Provides storage for the <see cref="FirmwareRevA" /> property.
/// </summary>
private string FirmwareRevAField;




///<summary>
///
///<para>Firmware revision number of the ESH-B module in that shelf </para>
///
///</summary>
[XmlElement("firmware-rev-B")]
public string FirmwareRevB
{
get { return this.FirmwareRevBField;}
set { this.FirmwareRevBField = value; }
}
/// <summary>
/// Provides storage for the <see cref="FirmwareRevB" /> property.
/// </summary>
private string FirmwareRevBField;




///<summary>
///
///<para>Firmware revision number of the shelf </para>
///
///</summary>
[XmlElement("firmware-revision")]
public string FirmwareRevision
{
get { return this.FirmwareRevisionField;}
set { this.FirmwareRevisionField = value; }
}
/// <summary>
/// Provides storage for the <see cref="FirmwareRevision" /> property.
/// </summary>
private string FirmwareRevisionField;




///<summary>
///
///<para>Name of the node in which the shelf is attached </para>
///
///</summary>
[XmlElement("node-name")]
public string NodeName
{
// The reply repeats the node name that the request also carries under the same element.
get { return this.NodeNameField;}
set { this.NodeNameField = value; }
}
/// <summary>
/// Provides storage for the <see cref="NodeName" /> property.
/// </summary>
private string NodeNameField;




///<summary>
///
///<para>Shelf type </para>
///
///</summary>
[XmlElement("shelf-type")]
public string ShelfType
{
get { return this.ShelfTypeField;}
set { this.ShelfTypeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="ShelfType" /> property.
/// </summary>
private string ShelfTypeField;



/// <summary>
/// Initializes a new instance of the <see cref="StorageShelfGetShelfInfoResult" /> class.
/// </summary>
public StorageShelfGetShelfInfoResult()
{
}
	}
}
