using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf {
  [XmlRoot("storage-related-info")]
  public partial class StorageRelatedInfo : NaSerializable {
    private string[] LocalMailboxStateField;
    private string[] LocalMissingDisksField;
    private string[] MailboxDisksLocalField;
    private string[] MailboxDisksPartnerField;
    private string[] PartnerMailboxStateField;
    private string[] PartnerMissingDisksField;
    /// <summary>
    /// Specifies the mailbox state of the local mailbox disk.
    /// </summary>
    [XmlArrayItem("mailbox-state", IsNullable=false)]
    [XmlArray("local-mailbox-state")]
    public string[] LocalMailboxState {
      get {
        // Every list in this type nests its items under a wrapper element. Null means the wrapper
        // was absent from the response, which is not the same as an empty list.
        return this.LocalMailboxStateField;
      }
      set {
        this.LocalMailboxStateField = value;
      }
    }
    /// <summary>
    /// Specifies the uids of the missing local mailbox disk.
    /// </summary>
    [XmlArrayItem("disk-uid", IsNullable=false)]
    [XmlArray("local-missing-disks")]
    public string[] LocalMissingDisks {
      get {
        // Disk UIDs are plain strings with no format check. Match them against the other UID lists
        // only by text.
        return this.LocalMissingDisksField;
      }
      set {
        this.LocalMissingDisksField = value;
      }
    }
    /// <summary>
    /// Specifies the uids of the local mailbox disk.
    /// </summary>
    [XmlArrayItem("disk-uid", IsNullable=false)]
    [XmlArray("mailbox-disks-local")]
    public string[] MailboxDisksLocal {
      get {
        return this.MailboxDisksLocalField;
      }
      set {
        this.MailboxDisksLocalField = value;
      }
    }
    /// <summary>
    /// Specifies the uids of the partner mailbox disk.
    /// </summary>
    [XmlArrayItem("disk-uid", IsNullable=false)]
    [XmlArray("mailbox-disks-partner")]
    public string[] MailboxDisksPartner {
      get {
        return this.MailboxDisksPartnerField;
      }
      set {
        this.MailboxDisksPartnerField = value;
      }
    }
    /// <summary>
    /// Specifies the mailbox state of the partner mailbox disk.
    /// NOTE: This element is absent on storage systems which
    /// do not have a partner or at least one node is down.
    /// </summary>
    [XmlArrayItem("mailbox-state", IsNullable=false)]
    [XmlArray("partner-mailbox-state")]
    public string[] PartnerMailboxState {
      get {
        // Expect null here: the element is absent when there is no partner or at least one node is
        // down. Check for it before use.
        return this.PartnerMailboxStateField;
      }
      set {
        this.PartnerMailboxStateField = value;
      }
    }
    /// <summary>
    /// Specifies the uids of the missing partner mailbox disk.
    /// </summary>
    [XmlArrayItem("disk-uid", IsNullable=false)]
    [XmlArray("partner-missing-disks")]
    public string[] PartnerMissingDisks {
      get {
        return this.PartnerMissingDisksField;
      }
      set {
        this.PartnerMissingDisksField = value;
      }
    }
  }
}
