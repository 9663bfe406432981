/*
 * Maps an inode-parent-info element to the inode's name and path plus two optional numbers, the
 * parent cookie and the parent inode number.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.File
{
  [XmlRoot("inode-parent-info")]
  public partial class InodeParentInfo : NaSerializable
  {
    private long? InodeParentCookieField;
    /// <summary>
    /// This flag pairs with InodeParentCookie under the XmlSerializer Specified convention, so the
    /// element is written only while the flag is true.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodeParentCookieSpecified;
    private long? InodeParentInodeNumberField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodeParentInodeNumberSpecified;
    [XmlElement("inode-name")]
    public string InodeName { get; set; }
    [XmlElement("inode-parent-cookie")]
    public long?  InodeParentCookie
    {
      get { return InodeParentCookieField; }
      // Any assignment sets the flag, including null. Clearing the value back to null still leaves
      // the element marked for output, so reset the flag by hand to drop it.
      set
      {
        InodeParentCookieField = value;
        InodeParentCookieSpecified = true;
      }
    }
    [XmlElement("inode-parent-inode-number")]
    public long?  InodeParentInodeNumber
    {
      get { return InodeParentInodeNumberField; }
      set
      {
        InodeParentInodeNumberField = value;
        InodeParentInodeNumberSpecified = true;
      }
    }
    [XmlElement("inode-path")]
    public string InodePath { get; set; }
  }
}
