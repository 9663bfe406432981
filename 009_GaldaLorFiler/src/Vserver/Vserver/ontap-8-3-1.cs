/*
 * Declares the XML request and reply shapes for a set of management calls: login banners, Vscan
 * scanner pools, volumes, system version and API lists, SNMP communities, snapshots, mirroring
 * relationships and SSH settings. Each request class derives from NaApi and names its reply class
 * as the type argument. Its XmlRoot gives the element that wraps the call, and each input is a
 * property mapped to a lowercase hyphenated element with an empty namespace. Each reply class
 * derives from ApiResult and is rooted at a results element. Optional value-type inputs are
 * Nullable and paired with a public XmlIgnore'd Specified flag that their setter raises, because
 * XmlSerializer uses that flag to decide whether to write the element. Record types derived from
 * NaSerializable are reused inside requests and replies.
 */
namespace GaldaLor.Filer.Vserver.Vserver
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="vserver-login-banner-info", Namespace="")]

  public partial class VserverLoginBannerInfo : NaSerializable
  {
    /// <summary>
    /// Both fields are plain references. XmlSerializer leaves an element out when its field is
    /// null, and on reading a field stays null when its element is absent, so null and empty are
    /// distinct.
    /// </summary>
    private string MessageField;
    private string VserverField;
    /// <summary>
    /// Namespace is empty, so the element is written unqualified and is matched only when it
    /// appears without a namespace in the reply. XML names are case-sensitive, so Message would not
    /// match message.
    /// </summary>
    [XmlElement(ElementName="message", Namespace="")]
    public string Message
    {
      get
        {
          return this.MessageField;
        }
      set
        {
          this.MessageField = value;
        }
    }
    /// <summary>
    /// The setter stores the string as given, with no trimming or check. An empty string is
    /// therefore written as an empty vserver element, while null drops the element altogether.
    /// </summary>
    [XmlElement(ElementName="vserver", Namespace="")]
    public string Vserver
    {
      get
        {
          return this.VserverField;
        }
      set
        {
          this.VserverField = value;
        }
    }
  }
}
namespace GaldaLor.Filer.Vserver.Vserver
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="vserver-login-banner-get", Namespace="")]

  public partial class VserverLoginBannerGet : NaApi<VserverLoginBannerGetResult>
  {
    /// <summary>
    /// The same VserverLoginBannerInfo type that the reply returns under attributes is sent here
    /// under desired-attributes. A null reference omits that element entirely, and any instance is
    /// serialized with whichever of its own fields are non-null.
    /// </summary>
    private VserverLoginBannerInfo DesiredAttributesField;
    [XmlElement(ElementName="desired-attributes", Namespace="")]
    public VserverLoginBannerInfo DesiredAttributes
    {
      get
        {
          return this.DesiredAttributesField;
        }
      set
        {
          this.DesiredAttributesField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class VserverLoginBannerGetResult : ApiResult
  {
    /// <summary>
    /// XmlSerializer fills this from the attributes child of the results root. If the reply has no
    /// such child the property stays null, so Message or Vserver can only be read after a null
    /// check.
    /// </summary>
    private VserverLoginBannerInfo AttributesField;
    [XmlElement(ElementName="attributes", Namespace="")]
    public VserverLoginBannerInfo Attributes
    {
      get
        {
          return this.AttributesField;
        }
      set
        {
          this.AttributesField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Vscan
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="vscan-active-scanner-pool-get-iter", Namespace="")]

  public partial class VscanActiveScannerPoolGetIter : NaApi<VscanActiveScannerPoolGetIterResult>
  {
    /// <summary>
    /// Query and DesiredAttributes are separate references of the same record type. Assigning one
    /// instance to both sends identical content under both elements, and later edits to that
    /// instance show up in both.
    /// </summary>
    private VscanActiveScannerPoolInfo DesiredAttributesField;
    private global::System.Nullable<long> MaxRecordsField;
    /// <summary>
    /// XmlSerializer pairs this flag with MaxRecords by its name. While it is false, max-records is
    /// not written whatever MaxRecordsField holds. XmlIgnore keeps the flag itself out of the XML.
    /// Only the MaxRecords setter raises it, and nothing in this class lowers it again.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private VscanActiveScannerPoolInfo QueryField;
    private string TagField;
    [XmlElement(ElementName="desired-attributes", Namespace="")]
    public VscanActiveScannerPoolInfo DesiredAttributes
    {
      get
        {
          return this.DesiredAttributesField;
        }
      set
        {
          this.DesiredAttributesField = value;
        }
    }
    [XmlElement(ElementName="max-records", Namespace="")]
    public global::System.Nullable<long> MaxRecords
    {
      get
        {
          return this.MaxRecordsField;
        }
      // Worked case: MaxRecords = 50 stores 50 and flips MaxRecordsSpecified to true, so
      // <max-records>50</max-records> is emitted. A later MaxRecords = null still leaves the flag
      // true; to drop the element again the flag has to be cleared directly.
      set
        {
          this.MaxRecordsField = value;
          this.MaxRecordsSpecified = true;
        }
    }
    [XmlElement(ElementName="query", Namespace="")]
    public VscanActiveScannerPoolInfo Query
    {
      get
        {
          return this.QueryField;
        }
      set
        {
          this.QueryField = value;
        }
    }
    /// <summary>
    /// Tag has no Specified flag. The tag element is written whenever the string is non-null and
    /// left out when it is null.
    /// </summary>
    [XmlElement(ElementName="tag", Namespace="")]
    public string Tag
    {
      get
        {
          return this.TagField;
        }
      set
        {
          this.TagField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class VscanActiveScannerPoolGetIterResult : ApiResult
  {
    /// <summary>
    /// XmlArray and XmlArrayItem make the reply wrap each record in its own
    /// vscan-active-scanner-pool-info element inside attributes-list. If the wrapper is missing the
    /// property stays null, while an empty wrapper gives a zero-length array, so callers must
    /// handle both cases.
    /// </summary>
    private VscanActiveScannerPoolInfo[] AttributesListField;
    private string NextTagField;
    private global::System.Nullable<long> NumRecordsField;
    [XmlArray("attributes-list")]
    [XmlArrayItem("vscan-active-scanner-pool-info")]
    public VscanActiveScannerPoolInfo[] AttributesList
    {
      get
        {
          return this.AttributesListField;
        }
      set
        {
          this.AttributesListField = value;
        }
    }
    /// <summary>
    /// Read from next-tag as an opaque string and not parsed here. It has the same string type as
    /// the request's Tag property, so it can be assigned there without conversion.
    /// </summary>
    [XmlElement(ElementName="next-tag", Namespace="")]
    public string NextTag
    {
      get
        {
          return this.NextTagField;
        }
      set
        {
          this.NextTagField = value;
        }
    }
    /// <summary>
    /// Has no Specified flag, so a reply without num-records simply leaves it null. Nothing here
    /// compares it with AttributesList.Length. A reply holding 3 records may report 3 here, but
    /// this class does not enforce that.
    /// </summary>
    [XmlElement(ElementName="num-records", Namespace="")]
    public global::System.Nullable<long> NumRecords
    {
      get
        {
          return this.NumRecordsField;
        }
      set
        {
          this.NumRecordsField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Volume
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="volume-set-total-files", Namespace="")]

  public partial class VolumeSetTotalFiles : NaApi<VolumeSetTotalFilesResult>
  {
    private global::System.Nullable<bool> ForceField;
    /// <summary>
    /// Force has a Specified companion, unlike RequestedTotalFiles below. Setting Force = false
    /// still sends &lt;force&gt;false&lt;/force&gt;, while never touching Force keeps the element
    /// out of the request. That keeps "not given" apart from an explicit false.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private global::System.Nullable<int> RequestedTotalFilesField;
    private string VolumeField;
    [XmlElement(ElementName="force", Namespace="")]
    public global::System.Nullable<bool> Force
    {
      get
        {
          return this.ForceField;
        }
      set
        {
          // Both lines are needed. Without the flag assignment, any value given to Force would
          // silently vanish from the serialized request.
          this.ForceField = value;
          this.ForceSpecified = true;
        }
    }
    /// <summary>
    /// Typed as Nullable int, so it cannot hold a number above 2,147,483,647. XmlSerializer cannot
    /// read a larger value into it. It has no Specified flag, so whether it is sent depends on the
    /// value alone.
    /// </summary>
    [XmlElement(ElementName="requested-total-files", Namespace="")]
    public global::System.Nullable<int> RequestedTotalFiles
    {
      get
        {
          return this.RequestedTotalFilesField;
        }
      set
        {
          this.RequestedTotalFilesField = value;
        }
    }
    /// <summary>
    /// This is the only string input of the call. Null omits the volume element, and an empty
    /// string sends an empty one.
    /// </summary>
    [XmlElement(ElementName="volume", Namespace="")]
    public string Volume
    {
      get
        {
          return this.VolumeField;
        }
      set
        {
          this.VolumeField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class VolumeSetTotalFilesResult : ApiResult
  {
    /// <summary>
    /// Uses the same int width as the request value. With no Specified flag, a reply that lacks
    /// resulting-total-files leaves this null rather than zero, so null means "not reported", not a
    /// count of zero.
    /// </summary>
    private global::System.Nullable<int> ResultingTotalFilesField;
    [XmlElement(ElementName="resulting-total-files", Namespace="")]
    public global::System.Nullable<int> ResultingTotalFiles
    {
      get
        {
          return this.ResultingTotalFilesField;
        }
      set
        {
          this.ResultingTotalFilesField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Volume
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="volume-get-iter", Namespace="")]

  public partial class VolumeGetIter : NaApi<VolumeGetIterResult>
  {
    /// <summary>
    /// Same request layout as VscanActiveScannerPoolGetIter, but query and desired-attributes carry
    /// VolumeAttributes. That is the type VolumeGetIterResult returns in AttributesList, so a
    /// returned record can be reused as a query shape.
    /// </summary>
    private VolumeAttributes DesiredAttributesField;
    private global::System.Nullable<long> MaxRecordsField;
    /// <summary>
    /// This flag decides whether max-records is sent. It starts false, the MaxRecords setter raises
    /// it, and no code in this class lowers it.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private VolumeAttributes QueryField;
    private string TagField;
    [XmlElement(ElementName="desired-attributes", Namespace="")]
    public VolumeAttributes DesiredAttributes
    {
      get
        {
          return this.DesiredAttributesField;
        }
      set
        {
          this.DesiredAttributesField = value;
        }
    }
    [XmlElement(ElementName="max-records", Namespace="")]
    public global::System.Nullable<long> MaxRecords
    {
      get
        {
          return this.MaxRecordsField;
        }
      set
        {
          // The order of these two assignments does not matter to the serializer, but both are
          // required. Dropping the flag line would make every MaxRecords value disappear from the
          // request.
          this.MaxRecordsField = value;
          this.MaxRecordsSpecified = true;
        }
    }
    [XmlElement(ElementName="query", Namespace="")]
    public VolumeAttributes Query
    {
      get
        {
          return this.QueryField;
        }
      set
        {
          this.QueryField = value;
        }
    }
    /// <summary>
    /// Plain reference with no flag: tag is written only when non-null, and an empty string is
    /// written as an empty element.
    /// </summary>
    [XmlElement(ElementName="tag", Namespace="")]
    public string Tag
    {
      get
        {
          return this.TagField;
        }
      set
        {
          this.TagField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class VolumeGetIterResult : ApiResult
  {
    /// <summary>
    /// Records are read from volume-attributes children of attributes-list. Children with any other
    /// name are not mapped into this array, because XmlSerializer skips unknown elements by
    /// default.
    /// </summary>
    private VolumeAttributes[] AttributesListField;
    private string NextTagField;
    private global::System.Nullable<long> NumRecordsField;
    [XmlArray("attributes-list")]
    [XmlArrayItem("volume-attributes")]
    public VolumeAttributes[] AttributesList
    {
      get
        {
          return this.AttributesListField;
        }
      set
        {
          this.AttributesListField = value;
        }
    }
    /// <summary>
    /// Same opaque next-tag string as in the other get-iter replies here. It is kept exactly as
    /// received.
    /// </summary>
    [XmlElement(ElementName="next-tag", Namespace="")]
    public string NextTag
    {
      get
        {
          return this.NextTagField;
        }
      set
        {
          this.NextTagField = value;
        }
    }
    /// <summary>
    /// No Specified flag, so an absent num-records element reads as null. Nothing ties it to the
    /// length of AttributesList.
    /// </summary>
    [XmlElement(ElementName="num-records", Namespace="")]
    public global::System.Nullable<long> NumRecords
    {
      get
        {
          return this.NumRecordsField;
        }
      set
        {
          this.NumRecordsField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.System
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="system-version-tuple", Namespace="")]

  public partial class SystemVersionTuple : NaSerializable
  {
    /// <summary>
    /// Three independent Nullable long parts, none with a Specified flag. A tuple whose XML carries
    /// only major and minor leaves Generation null, so code that reads it must handle a missing
    /// part.
    /// </summary>
    private global::System.Nullable<long> GenerationField;
    private global::System.Nullable<long> MajorField;
    private global::System.Nullable<long> MinorField;
    /// <summary>
    /// Each part is a 64-bit value. Numbers that would overflow an int still fit, but a non-numeric
    /// element makes deserialization fail.
    /// </summary>
    [XmlElement(ElementName="generation", Namespace="")]
    public global::System.Nullable<long> Generation
    {
      get
        {
          return this.GenerationField;
        }
      set
        {
          this.GenerationField = value;
        }
    }
    [XmlElement(ElementName="major", Namespace="")]
    public global::System.Nullable<long> Major
    {
      get
        {
          return this.MajorField;
        }
      set
        {
          this.MajorField = value;
        }
    }
    [XmlElement(ElementName="minor", Namespace="")]
    public global::System.Nullable<long> Minor
    {
      get
        {
          return this.MinorField;
        }
      set
        {
          this.MinorField = value;
        }
    }
  }
}
namespace GaldaLor.Filer.Vserver.System
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  /// <summary>
  /// SystemApiList has no members, so its serialized form is only the empty system-api-list root
  /// element. It is not declared partial, so no other partial declaration can add members to it.
  /// </summary>
  [XmlRoot(ElementName="system-api-list", Namespace="")]

  public class SystemApiList : NaApi<SystemApiListResult>
  {
  }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SystemApiListResult : ApiResult
  {
    /// <summary>
    /// Each system-api-info child of apis becomes one SystemApiInfo, in document order. Item
    /// elements with a different name, including a different case, are skipped.
    /// </summary>
    private SystemApiInfo[] ApisField;
    [XmlArray("apis")]
    [XmlArrayItem("system-api-info")]
    public SystemApiInfo[] Apis
    {
      get
        {
          return this.ApisField;
        }
      set
        {
          this.ApisField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.System
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="system-api-get-elements", Namespace="")]

  public partial class SystemApiGetElements : NaApi<SystemApiGetElementsResult>
  {
    /// <summary>
    /// Each string becomes one api-list-info element inside api-list, in array order. For an array
    /// of two names, the request holds two api-list-info children. A null array leaves out
    /// api-list, and an empty array sends an empty wrapper.
    /// </summary>
    private string[] ApiListField;
    [XmlArray("api-list")]
    [XmlArrayItem("api-list-info")]
    public string[] ApiList
    {
      get
        {
          return this.ApiListField;
        }
      set
        {
          this.ApiListField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SystemApiGetElementsResult : ApiResult
  {
    /// <summary>
    /// Filled from system-api-entry-info children of api-entries. The array is null when the
    /// wrapper is absent.
    /// </summary>
    private SystemApiEntryInfo[] ApiEntriesField;
    [XmlArray("api-entries")]
    [XmlArrayItem("system-api-entry-info")]
    public SystemApiEntryInfo[] ApiEntries
    {
      get
        {
          return this.ApiEntriesField;
        }
      set
        {
          this.ApiEntriesField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Snmp
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snmp-community-delete", Namespace="")]

  public partial class SnmpCommunityDelete : NaApi<SnmpCommunityDeleteResult>
  {
    /// <summary>
    /// Both inputs are strings without Specified flags. Each is sent only when non-null, and
    /// nothing here requires either one to be set before the request is serialized.
    /// </summary>
    private string AccessControlField;
    private string CommunityField;
    [XmlElement(ElementName="access-control", Namespace="")]
    public string AccessControl
    {
      get
        {
          return this.AccessControlField;
        }
      set
        {
          this.AccessControlField = value;
        }
    }
    /// <summary>
    /// Stored and sent unchanged. No length, character or emptiness check is made on this side.
    /// </summary>
    [XmlElement(ElementName="community", Namespace="")]
    public string Community
    {
      get
        {
          return this.CommunityField;
        }
      set
        {
          this.CommunityField = value;
        }
    }
   }
  /// <summary>
  /// Empty reply type. Only the results root is mapped, so any child elements in the reply are not
  /// captured in properties. Unlike the request above, it is not partial.
  /// </summary>
  [XmlRoot(ElementName="results", Namespace="")]

  public class SnmpCommunityDeleteResult : ApiResult
  {
   }
}
namespace GaldaLor.Filer.Vserver.Snapshot
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapshot-policy-add-schedule", Namespace="")]

  public partial class SnapshotPolicyAddSchedule : NaApi<SnapshotPolicyAddScheduleResult>
  {
    /// <summary>
    /// Count is a Nullable int with no Specified flag, unlike the flagged style used for Force or
    /// MaxRecords. Its presence in the request depends only on whether the value is null.
    /// </summary>
    private global::System.Nullable<int> CountField;
    private string PolicyField;
    private string PrefixField;
    private string ScheduleField;
    private string SnapmirrorLabelField;
    [XmlElement(ElementName="count", Namespace="")]
    public global::System.Nullable<int> Count
    {
      get
        {
          return this.CountField;
        }
      set
        {
          this.CountField = value;
        }
    }
    /// <summary>
    /// Policy, Prefix, Schedule and SnapmirrorLabel are all plain strings. Each is emitted when
    /// non-null, and the class does not relate them to one another.
    /// </summary>
    [XmlElement(ElementName="policy", Namespace="")]
    public string Policy
    {
      get
        {
          return this.PolicyField;
        }
      set
        {
          this.PolicyField = value;
        }
    }
    [XmlElement(ElementName="prefix", Namespace="")]
    public string Prefix
    {
      get
        {
          return this.PrefixField;
        }
      set
        {
          this.PrefixField = value;
        }
    }
    [XmlElement(ElementName="schedule", Namespace="")]
    public string Schedule
    {
      get
        {
          return this.ScheduleField;
        }
      set
        {
          this.ScheduleField = value;
        }
    }
    /// <summary>
    /// Changing the property name does not affect the XML, but changing ElementName changes what is
    /// sent and read.
    /// </summary>
    [XmlElement(ElementName="snapmirror-label", Namespace="")]
    public string SnapmirrorLabel
    {
      get
        {
          return this.SnapmirrorLabelField;
        }
      set
        {
          this.SnapmirrorLabelField = value;
        }
    }
   }
  /// <summary>
  /// Empty reply type. A successful call yields a SnapshotPolicyAddScheduleResult with no data
  /// beyond what ApiResult itself carries.
  /// </summary>
  [XmlRoot(ElementName="results", Namespace="")]

  public class SnapshotPolicyAddScheduleResult : ApiResult
  {
   }
}
namespace GaldaLor.Filer.Vserver.Snapshot
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapshot-get-iter", Namespace="")]

  public partial class SnapshotGetIter : NaApi<SnapshotGetIterResult>
  {
    /// <summary>
    /// Same get-iter request layout as the volume and Vscan calls, with SnapshotInfo as both the
    /// query shape and the desired-attributes shape.
    /// </summary>
    private SnapshotInfo DesiredAttributesField;
    private global::System.Nullable<long> MaxRecordsField;
    /// <summary>
    /// Raised only by the MaxRecords setter. Setting MaxRecordsField directly from inside the class
    /// would bypass it and leave the value unsent.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SnapshotInfo QueryField;
    private string TagField;
    [XmlElement(ElementName="desired-attributes", Namespace="")]
    public SnapshotInfo DesiredAttributes
    {
      get
        {
          return this.DesiredAttributesField;
        }
      set
        {
          this.DesiredAttributesField = value;
        }
    }
    [XmlElement(ElementName="max-records", Namespace="")]
    public global::System.Nullable<long> MaxRecords
    {
      get
        {
          return this.MaxRecordsField;
        }
      set
        {
          this.MaxRecordsField = value;
          this.MaxRecordsSpecified = true;
        }
    }
    [XmlElement(ElementName="query", Namespace="")]
    public SnapshotInfo Query
    {
      get
        {
          return this.QueryField;
        }
      set
        {
          this.QueryField = value;
        }
    }
    [XmlElement(ElementName="tag", Namespace="")]
    public string Tag
    {
      get
        {
          return this.TagField;
        }
      set
        {
          this.TagField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SnapshotGetIterResult : ApiResult
  {
    private SnapshotInfo[] AttributesListField;
    private string NextTagField;
    private global::System.Nullable<long> NumRecordsField;
    /// <summary>
    /// Besides the paging fields shared with the other get-iter replies, this reply can carry a
    /// volume-errors list of VolumeError records next to the snapshot records.
    /// </summary>
    private VolumeError[] VolumeErrorsField;
    [XmlArray("attributes-list")]
    [XmlArrayItem("snapshot-info")]
    public SnapshotInfo[] AttributesList
    {
      get
        {
          return this.AttributesListField;
        }
      set
        {
          this.AttributesListField = value;
        }
    }
    [XmlElement(ElementName="next-tag", Namespace="")]
    public string NextTag
    {
      get
        {
          return this.NextTagField;
        }
      set
        {
          this.NextTagField = value;
        }
    }
    [XmlElement(ElementName="num-records", Namespace="")]
    public global::System.Nullable<long> NumRecords
    {
      get
        {
          return this.NumRecordsField;
        }
      set
        {
          this.NumRecordsField = value;
        }
    }
    /// <summary>
    /// AttributesList and VolumeErrors are filled independently. Either array is null when its
    /// wrapper element is absent, so each needs its own null check; a reply may hold records,
    /// errors, both or neither.
    /// </summary>
    [XmlArray("volume-errors")]
    [XmlArrayItem("volume-error")]
    public VolumeError[] VolumeErrors
    {
      get
        {
          return this.VolumeErrorsField;
        }
      set
        {
          this.VolumeErrorsField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Snapmirror
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapmirror-release-iter", Namespace="")]

  public partial class SnapmirrorReleaseIter : NaApi<SnapmirrorReleaseIterResult>
  {
    /// <summary>
    /// Six inputs are Nullable value types, each with its own Specified flag raised only by its own
    /// setter. Query and Tag are references sent whenever non-null.
    /// </summary>
    private global::System.Nullable<bool> ContinueOnFailureField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
    private global::System.Nullable<long> MaxFailureCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
    private global::System.Nullable<long> MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SnapmirrorDestinationInfo QueryField;
    private global::System.Nullable<bool> RelationshipInfoOnlyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RelationshipInfoOnlySpecified;
    private global::System.Nullable<bool> ReturnFailureListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
    private global::System.Nullable<bool> ReturnSuccessListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
    private string TagField;
    /// <summary>
    /// ContinueOnFailure = false still raises ContinueOnFailureSpecified, so an explicit false is
    /// sent as &lt;continue-on-failure&gt;false&lt;/continue-on-failure&gt;. That is distinct from
    /// not sending the element at all.
    /// </summary>
    [XmlElement(ElementName="continue-on-failure", Namespace="")]
    public global::System.Nullable<bool> ContinueOnFailure
    {
      get
        {
          return this.ContinueOnFailureField;
        }
      set
        {
          this.ContinueOnFailureField = value;
          this.ContinueOnFailureSpecified = true;
        }
    }
    /// <summary>
    /// A 64-bit count. Its flag goes up on any assignment, including 0, so MaxFailureCount = 0
    /// writes a literal 0 rather than omitting the element.
    /// </summary>
    [XmlElement(ElementName="max-failure-count", Namespace="")]
    public global::System.Nullable<long> MaxFailureCount
    {
      get
        {
          return this.MaxFailureCountField;
        }
      set
        {
          this.MaxFailureCountField = value;
          this.MaxFailureCountSpecified = true;
        }
    }
    [XmlElement(ElementName="max-records", Namespace="")]
    public global::System.Nullable<long> MaxRecords
    {
      get
        {
          return this.MaxRecordsField;
        }
      set
        {
          this.MaxRecordsField = value;
          this.MaxRecordsSpecified = true;
        }
    }
    /// <summary>
    /// Query is typed SnapmirrorDestinationInfo here, whereas SnapmirrorQuiesceIter below queries
    /// with SnapmirrorInfo. The two are not interchangeable in these properties.
    /// </summary>
    [XmlElement(ElementName="query", Namespace="")]
    public SnapmirrorDestinationInfo Query
    {
      get
        {
          return this.QueryField;
        }
      set
        {
          this.QueryField = value;
        }
    }
    /// <summary>
    /// Follows the same flag rule: the element appears only after the setter has run, whatever
    /// value was assigned.
    /// </summary>
    [XmlElement(ElementName="relationship-info-only", Namespace="")]
    public global::System.Nullable<bool> RelationshipInfoOnly
    {
      get
        {
          return this.RelationshipInfoOnlyField;
        }
      set
        {
          this.RelationshipInfoOnlyField = value;
          this.RelationshipInfoOnlySpecified = true;
        }
    }
    /// <summary>
    /// There are no constructor or initializer defaults in this class, so return-failure-list and
    /// return-success-list are sent only if the caller assigns them.
    /// </summary>
    [XmlElement(ElementName="return-failure-list", Namespace="")]
    public global::System.Nullable<bool> ReturnFailureList
    {
      get
        {
          return this.ReturnFailureListField;
        }
      set
        {
          this.ReturnFailureListField = value;
          this.ReturnFailureListSpecified = true;
        }
    }
    [XmlElement(ElementName="return-success-list", Namespace="")]
    public global::System.Nullable<bool> ReturnSuccessList
    {
      get
        {
          return this.ReturnSuccessListField;
        }
      set
        {
          this.ReturnSuccessListField = value;
          this.ReturnSuccessListSpecified = true;
        }
    }
    [XmlElement(ElementName="tag", Namespace="")]
    public string Tag
    {
      get
        {
          return this.TagField;
        }
      set
        {
          this.TagField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SnapmirrorReleaseIterResult : ApiResult
  {
    /// <summary>
    /// The failure and success arrays use the same snapmirror-release-iter-info item name and are
    /// told apart only by their failure-list and success-list wrappers.
    /// </summary>
    private SnapmirrorReleaseIterInfo[] FailureListField;
    private string NextTagField;
    private global::System.Nullable<long> NumFailedField;
    /// <summary>
    /// Result-side flags are set by XmlSerializer while reading. If num-failed is absent, NumFailed
    /// stays null and NumFailedSpecified stays false. If it reads 0, the value is 0 and the flag is
    /// true, so absence and an explicit zero can be told apart.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
    private global::System.Nullable<long> NumSucceededField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
    private SnapmirrorReleaseIterInfo[] SuccessListField;
    [XmlArray("failure-list")]
    [XmlArrayItem("snapmirror-release-iter-info")]
    public SnapmirrorReleaseIterInfo[] FailureList
    {
      get
        {
          return this.FailureListField;
        }
      set
        {
          this.FailureListField = value;
        }
    }
    /// <summary>
    /// Kept as the raw next-tag string. The same type as the request Tag, so it can be assigned
    /// straight back to it.
    /// </summary>
    [XmlElement(ElementName="next-tag", Namespace="")]
    public string NextTag
    {
      get
        {
          return this.NextTagField;
        }
      set
        {
          this.NextTagField = value;
        }
    }
    [XmlElement(ElementName="num-failed", Namespace="")]
    public global::System.Nullable<long> NumFailed
    {
      get
        {
          return this.NumFailedField;
        }
      set
        {
          this.NumFailedField = value;
          this.NumFailedSpecified = true;
        }
    }
    /// <summary>
    /// Same pattern as NumFailed: deserialization raises NumSucceededSpecified only when
    /// num-succeeded is present in the reply.
    /// </summary>
    [XmlElement(ElementName="num-succeeded", Namespace="")]
    public global::System.Nullable<long> NumSucceeded
    {
      get
        {
          return this.NumSucceededField;
        }
      set
        {
          this.NumSucceededField = value;
          this.NumSucceededSpecified = true;
        }
    }
    /// <summary>
    /// Null when the reply has no success-list wrapper. An empty wrapper gives a zero-length array.
    /// </summary>
    [XmlArray("success-list")]
    [XmlArrayItem("snapmirror-release-iter-info")]
    public SnapmirrorReleaseIterInfo[] SuccessList
    {
      get
        {
          return this.SuccessListField;
        }
      set
        {
          this.SuccessListField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Snapmirror
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapmirror-quiesce-iter", Namespace="")]

  public partial class SnapmirrorQuiesceIter : NaApi<SnapmirrorQuiesceIterResult>
  {
    /// <summary>
    /// Same batch layout as SnapmirrorReleaseIter except that there is no relationship-info-only
    /// input and Query is typed SnapmirrorInfo. The flags and their one-way setters behave
    /// identically.
    /// </summary>
    private global::System.Nullable<bool> ContinueOnFailureField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
    private global::System.Nullable<long> MaxFailureCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
    private global::System.Nullable<long> MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SnapmirrorInfo QueryField;
    private global::System.Nullable<bool> ReturnFailureListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
    private global::System.Nullable<bool> ReturnSuccessListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
    private string TagField;
    /// <summary>
    /// Assigning any value, including null, raises ContinueOnFailureSpecified. Only a direct reset
    /// of the flag takes the element back out.
    /// </summary>
    [XmlElement(ElementName="continue-on-failure", Namespace="")]
    public global::System.Nullable<bool> ContinueOnFailure
    {
      get
        {
          return this.ContinueOnFailureField;
        }
      set
        {
          this.ContinueOnFailureField = value;
          this.ContinueOnFailureSpecified = true;
        }
    }
    [XmlElement(ElementName="max-failure-count", Namespace="")]
    public global::System.Nullable<long> MaxFailureCount
    {
      get
        {
          return this.MaxFailureCountField;
        }
      set
        {
          this.MaxFailureCountField = value;
          this.MaxFailureCountSpecified = true;
        }
    }
    /// <summary>
    /// The MaxRecords setter pairs the value and its flag in one step, just as the other get-iter
    /// requests here do.
    /// </summary>
    [XmlElement(ElementName="max-records", Namespace="")]
    public global::System.Nullable<long> MaxRecords
    {
      get
        {
          return this.MaxRecordsField;
        }
      set
        {
          this.MaxRecordsField = value;
          this.MaxRecordsSpecified = true;
        }
    }
    /// <summary>
    /// Query is a single SnapmirrorInfo reference. Only its non-null fields are serialized inside
    /// the query element.
    /// </summary>
    [XmlElement(ElementName="query", Namespace="")]
    public SnapmirrorInfo Query
    {
      get
        {
          return this.QueryField;
        }
      set
        {
          this.QueryField = value;
        }
    }
    [XmlElement(ElementName="return-failure-list", Namespace="")]
    public global::System.Nullable<bool> ReturnFailureList
    {
      get
        {
          return this.ReturnFailureListField;
        }
      set
        {
          this.ReturnFailureListField = value;
          this.ReturnFailureListSpecified = true;
        }
    }
    [XmlElement(ElementName="return-success-list", Namespace="")]
    public global::System.Nullable<bool> ReturnSuccessList
    {
      get
        {
          return this.ReturnSuccessListField;
        }
      set
        {
          this.ReturnSuccessListField = value;
          this.ReturnSuccessListSpecified = true;
        }
    }
    [XmlElement(ElementName="tag", Namespace="")]
    public string Tag
    {
      get
        {
          return this.TagField;
        }
      set
        {
          this.TagField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SnapmirrorQuiesceIterResult : ApiResult
  {
    /// <summary>
    /// Both reply arrays hold SnapmirrorQuiesceIterInfo and share the snapmirror-quiesce-iter-info
    /// item name. Only the failure-list and success-list wrappers separate them.
    /// </summary>
    private SnapmirrorQuiesceIterInfo[] FailureListField;
    private string NextTagField;
    private global::System.Nullable<long> NumFailedField;
    /// <summary>
    /// Set true by deserialization when num-failed is read, or by the setter, and otherwise false.
    /// Check it before trusting a null NumFailed as "not reported".
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
    private global::System.Nullable<long> NumSucceededField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
    private SnapmirrorQuiesceIterInfo[] SuccessListField;
    [XmlArray("failure-list")]
    [XmlArrayItem("snapmirror-quiesce-iter-info")]
    public SnapmirrorQuiesceIterInfo[] FailureList
    {
      get
        {
          return this.FailureListField;
        }
      set
        {
          this.FailureListField = value;
        }
    }
    [XmlElement(ElementName="next-tag", Namespace="")]
    public string NextTag
    {
      get
        {
          return this.NextTagField;
        }
      set
        {
          this.NextTagField = value;
        }
    }
    [XmlElement(ElementName="num-failed", Namespace="")]
    public global::System.Nullable<long> NumFailed
    {
      get
        {
          return this.NumFailedField;
        }
      set
        {
          this.NumFailedField = value;
          this.NumFailedSpecified = true;
        }
    }
    [XmlElement(ElementName="num-succeeded", Namespace="")]
    public global::System.Nullable<long> NumSucceeded
    {
      get
        {
          return this.NumSucceededField;
        }
      set
        {
          this.NumSucceededField = value;
          this.NumSucceededSpecified = true;
        }
    }
    [XmlArray("success-list")]
    [XmlArrayItem("snapmirror-quiesce-iter-info")]
    public SnapmirrorQuiesceIterInfo[] SuccessList
    {
      get
        {
          return this.SuccessListField;
        }
      set
        {
          this.SuccessListField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Snapmirror
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapmirror-quiesce", Namespace="")]

  public partial class SnapmirrorQuiesce : NaApi<SnapmirrorQuiesceResult>
  {
    /// <summary>
    /// The relationship is identified by six independent strings: a location plus a volume and
    /// vserver for each side. Nothing here requires any particular combination to be set, and each
    /// string is sent only when non-null.
    /// </summary>
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private string SourceLocationField;
    private string SourceVolumeField;
    private string SourceVserverField;
    /// <summary>
    /// Stored and sent without parsing, so any format checks happen outside this class.
    /// </summary>
    [XmlElement(ElementName="destination-location", Namespace="")]
    public string DestinationLocation
    {
      get
        {
          return this.DestinationLocationField;
        }
      set
        {
          this.DestinationLocationField = value;
        }
    }
    [XmlElement(ElementName="destination-volume", Namespace="")]
    public string DestinationVolume
    {
      get
        {
          return this.DestinationVolumeField;
        }
      set
        {
          this.DestinationVolumeField = value;
        }
    }
    [XmlElement(ElementName="destination-vserver", Namespace="")]
    public string DestinationVserver
    {
      get
        {
          return this.DestinationVserverField;
        }
      set
        {
          this.DestinationVserverField = value;
        }
    }
    [XmlElement(ElementName="source-location", Namespace="")]
    public string SourceLocation
    {
      get
        {
          return this.SourceLocationField;
        }
      set
        {
          this.SourceLocationField = value;
        }
    }
    [XmlElement(ElementName="source-volume", Namespace="")]
    public string SourceVolume
    {
      get
        {
          return this.SourceVolumeField;
        }
      set
        {
          this.SourceVolumeField = value;
        }
    }
    [XmlElement(ElementName="source-vserver", Namespace="")]
    public string SourceVserver
    {
      get
        {
          return this.SourceVserverField;
        }
      set
        {
          this.SourceVserverField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SnapmirrorQuiesceResult : ApiResult
  {
    /// <summary>
    /// The only reply field. It is null when result-operation-id is absent and is otherwise the raw
    /// string from the reply.
    /// </summary>
    private string ResultOperationIdField;
    [XmlElement(ElementName="result-operation-id", Namespace="")]
    public string ResultOperationId
    {
      get
        {
          return this.ResultOperationIdField;
        }
      set
        {
          this.ResultOperationIdField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Snapmirror
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapmirror-history-get", Namespace="")]

  public partial class SnapmirrorHistoryGet : NaApi<SnapmirrorHistoryGetResult>
  {
    /// <summary>
    /// DesiredAttributes uses SnapmirrorHistoryInfo, the same type the reply returns in Attributes.
    /// The remaining four inputs are plain strings, each sent only when non-null.
    /// </summary>
    private SnapmirrorHistoryInfo DesiredAttributesField;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private string OperationIdField;
    [XmlElement(ElementName="desired-attributes", Namespace="")]
    public SnapmirrorHistoryInfo DesiredAttributes
    {
      get
        {
          return this.DesiredAttributesField;
        }
      set
        {
          this.DesiredAttributesField = value;
        }
    }
    [XmlElement(ElementName="destination-location", Namespace="")]
    public string DestinationLocation
    {
      get
        {
          return this.DestinationLocationField;
        }
      set
        {
          this.DestinationLocationField = value;
        }
    }
    [XmlElement(ElementName="destination-volume", Namespace="")]
    public string DestinationVolume
    {
      get
        {
          return this.DestinationVolumeField;
        }
      set
        {
          this.DestinationVolumeField = value;
        }
    }
    [XmlElement(ElementName="destination-vserver", Namespace="")]
    public string DestinationVserver
    {
      get
        {
          return this.DestinationVserverField;
        }
      set
        {
          this.DestinationVserverField = value;
        }
    }
    /// <summary>
    /// A string key sent as is, whose format is not interpreted here. It has the same type as
    /// ResultOperationId in SnapmirrorQuiesceResult, so a value read there can be assigned here
    /// directly.
    /// </summary>
    [XmlElement(ElementName="operation-id", Namespace="")]
    public string OperationId
    {
      get
        {
          return this.OperationIdField;
        }
      set
        {
          this.OperationIdField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SnapmirrorHistoryGetResult : ApiResult
  {
    /// <summary>
    /// Null when the reply has no attributes child, which has to be checked before the history
    /// record is read.
    /// </summary>
    private SnapmirrorHistoryInfo AttributesField;
    [XmlElement(ElementName="attributes", Namespace="")]
    public SnapmirrorHistoryInfo Attributes
    {
      get
        {
          return this.AttributesField;
        }
      set
        {
          this.AttributesField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Snapmirror
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapmirror-destroy-iter-info", Namespace="")]

  public partial class SnapmirrorDestroyIterInfo : NaSerializable
  {
    /// <summary>
    /// ErrorCode is the only value-type member and the only one with a Specified flag. On reading,
    /// a missing error-code leaves the flag false, while error-code 0 sets it true, so a reader can
    /// tell "no code" from code 0.
    /// </summary>
    private global::System.Nullable<long> ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    /// <summary>
    /// ErrorMessage and ResultOperationId are plain strings, null whenever their element is absent.
    /// </summary>
    private string ErrorMessageField;
    private string ResultOperationIdField;
    private SnapmirrorInfo SnapmirrorKeyField;
    [XmlElement(ElementName="error-code", Namespace="")]
    public global::System.Nullable<long> ErrorCode
    {
      get
        {
          return this.ErrorCodeField;
        }
      set
        {
          this.ErrorCodeField = value;
          this.ErrorCodeSpecified = true;
        }
    }
    [XmlElement(ElementName="error-message", Namespace="")]
    public string ErrorMessage
    {
      get
        {
          return this.ErrorMessageField;
        }
      set
        {
          this.ErrorMessageField = value;
        }
    }
    [XmlElement(ElementName="result-operation-id", Namespace="")]
    public string ResultOperationId
    {
      get
        {
          return this.ResultOperationIdField;
        }
      set
        {
          this.ResultOperationIdField = value;
        }
    }
    /// <summary>
    /// A nested SnapmirrorInfo read from snapmirror-key. It is null when the element is missing,
    /// and its own fields follow SnapmirrorInfo's mapping rules.
    /// </summary>
    [XmlElement(ElementName="snapmirror-key", Namespace="")]
    public SnapmirrorInfo SnapmirrorKey
    {
      get
        {
          return this.SnapmirrorKeyField;
        }
      set
        {
          this.SnapmirrorKeyField = value;
        }
    }
  }
}
namespace GaldaLor.Filer.Vserver.Snapmirror
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="snapmirror-create", Namespace="")]

  public partial class SnapmirrorCreate : NaApi<SnapmirrorCreateResult>
  {
    /// <summary>
    /// Sixteen inputs, of which only IdentityPreserve, MaxTransferRate and ReturnRecord are value
    /// types gated by Specified flags. The other thirteen are strings sent whenever non-null.
    /// </summary>
    private string DestinationClusterField;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private global::System.Nullable<bool> IdentityPreserveField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IdentityPreserveSpecified;
    private global::System.Nullable<long> MaxTransferRateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
    private string PolicyField;
    private string RelationshipTypeField;
    private global::System.Nullable<bool> ReturnRecordField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
    private string ScheduleField;
    private string SourceClusterField;
    private string SourceLocationField;
    private string SourceVolumeField;
    private string SourceVserverField;
    private string TriesField;
    private string VserverField;
    /// <summary>
    /// The cluster, location, volume and vserver inputs for both sides are all optional here. The
    /// class does not check that a consistent set is given.
    /// </summary>
    [XmlElement(ElementName="destination-cluster", Namespace="")]
    public string DestinationCluster
    {
      get
        {
          return this.DestinationClusterField;
        }
      set
        {
          this.DestinationClusterField = value;
        }
    }
    [XmlElement(ElementName="destination-location", Namespace="")]
    public string DestinationLocation
    {
      get
        {
          return this.DestinationLocationField;
        }
      set
        {
          this.DestinationLocationField = value;
        }
    }
    [XmlElement(ElementName="destination-volume", Namespace="")]
    public string DestinationVolume
    {
      get
        {
          return this.DestinationVolumeField;
        }
      set
        {
          this.DestinationVolumeField = value;
        }
    }
    [XmlElement(ElementName="destination-vserver", Namespace="")]
    public string DestinationVserver
    {
      get
        {
          return this.DestinationVserverField;
        }
      set
        {
          this.DestinationVserverField = value;
        }
    }
    /// <summary>
    /// IdentityPreserve = false raises its flag and sends
    /// &lt;identity-preserve&gt;false&lt;/identity-preserve&gt;. Leaving it unset sends nothing.
    /// </summary>
    [XmlElement(ElementName="identity-preserve", Namespace="")]
    public global::System.Nullable<bool> IdentityPreserve
    {
      get
        {
          return this.IdentityPreserveField;
        }
      set
        {
          this.IdentityPreserveField = value;
          this.IdentityPreserveSpecified = true;
        }
    }
    /// <summary>
    /// A 64-bit value with a flag. MaxTransferRate = 0 still writes a literal 0, and how the
    /// receiver treats 0 is not decided by this class.
    /// </summary>
    [XmlElement(ElementName="max-transfer-rate", Namespace="")]
    public global::System.Nullable<long> MaxTransferRate
    {
      get
        {
          return this.MaxTransferRateField;
        }
      set
        {
          this.MaxTransferRateField = value;
          this.MaxTransferRateSpecified = true;
        }
    }
    [XmlElement(ElementName="policy", Namespace="")]
    public string Policy
    {
      get
        {
          return this.PolicyField;
        }
      set
        {
          this.PolicyField = value;
        }
    }
    /// <summary>
    /// RelationshipType is a free-form string, not an enum, so any text passes through unchecked.
    /// </summary>
    [XmlElement(ElementName="relationship-type", Namespace="")]
    public string RelationshipType
    {
      get
        {
          return this.RelationshipTypeField;
        }
      set
        {
          this.RelationshipTypeField = value;
        }
    }
    /// <summary>
    /// Like the other flagged inputs, ReturnRecord is sent only after its setter has run, even when
    /// it is assigned false.
    /// </summary>
    [XmlElement(ElementName="return-record", Namespace="")]
    public global::System.Nullable<bool> ReturnRecord
    {
      get
        {
          return this.ReturnRecordField;
        }
      set
        {
          this.ReturnRecordField = value;
          this.ReturnRecordSpecified = true;
        }
    }
    [XmlElement(ElementName="schedule", Namespace="")]
    public string Schedule
    {
      get
        {
          return this.ScheduleField;
        }
      set
        {
          this.ScheduleField = value;
        }
    }
    [XmlElement(ElementName="source-cluster", Namespace="")]
    public string SourceCluster
    {
      get
        {
          return this.SourceClusterField;
        }
      set
        {
          this.SourceClusterField = value;
        }
    }
    [XmlElement(ElementName="source-location", Namespace="")]
    public string SourceLocation
    {
      get
        {
          return this.SourceLocationField;
        }
      set
        {
          this.SourceLocationField = value;
        }
    }
    [XmlElement(ElementName="source-volume", Namespace="")]
    public string SourceVolume
    {
      get
        {
          return this.SourceVolumeField;
        }
      set
        {
          this.SourceVolumeField = value;
        }
    }
    [XmlElement(ElementName="source-vserver", Namespace="")]
    public string SourceVserver
    {
      get
        {
          return this.SourceVserverField;
        }
      set
        {
          this.SourceVserverField = value;
        }
    }
    /// <summary>
    /// Tries is a string, not a number, so any text is accepted and sent unchanged. No parsing or
    /// range check happens on this side.
    /// </summary>
    [XmlElement(ElementName="tries", Namespace="")]
    public string Tries
    {
      get
        {
          return this.TriesField;
        }
      set
        {
          this.TriesField = value;
        }
    }
    /// <summary>
    /// Separate from SourceVserver and DestinationVserver. All three are emitted independently when
    /// non-null.
    /// </summary>
    [XmlElement(ElementName="vserver", Namespace="")]
    public string Vserver
    {
      get
        {
          return this.VserverField;
        }
      set
        {
          this.VserverField = value;
        }
    }
   }
  [XmlRoot(ElementName="results", Namespace="")]

  public partial class SnapmirrorCreateResult : ApiResult
  {
    /// <summary>
    /// Null when the reply carries no result child. Read it only after a null check, because the
    /// reply is not required to include the created record.
    /// </summary>
    private SnapmirrorInfo ResultField;
    [XmlElement(ElementName="result", Namespace="")]
    public SnapmirrorInfo Result
    {
      get
        {
          return this.ResultField;
        }
      set
        {
          this.ResultField = value;
        }
    }
   }
}
namespace GaldaLor.Filer.Vserver.Security
{
  using global::System.Xml.Serialization;
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.ComponentModel;
  using GaldaLor;
  using global::System.Collections.Generic;

  [XmlRoot(ElementName="security-ssh-add", Namespace="")]

  public partial class SecuritySshAdd : NaApi<SecuritySshAddResult>
  {
    /// <summary>
    /// Two string arrays and one string. A null array omits its wrapper element, and an empty array
    /// sends an empty wrapper.
    /// </summary>
    private string[] CiphersField;
    private string[] KeyExchangeAlgorithmsField;
    private string VserverField;
    /// <summary>
    /// The wrapper and item elements share the name ciphers. An array with two entries serializes
    /// as one ciphers element holding two ciphers children, in array order.
    /// </summary>
    [XmlArray("ciphers")]
    [XmlArrayItem("ciphers")]
    public string[] Ciphers
    {
      get
        {
          return this.CiphersField;
        }
      set
        {
          this.CiphersField = value;
        }
    }
    /// <summary>
    /// Here the item name differs from the wrapper: each algorithm string goes in a kex-algorithms
    /// element inside key-exchange-algorithms. Reading expects the same names.
    /// </summary>
    [XmlArray("key-exchange-algorithms")]
    [XmlArrayItem("kex-algorithms")]
    public string[] KeyExchangeAlgorithms
    {
      get
        {
          return this.KeyExchangeAlgorithmsField;
        }
      set
        {
          this.KeyExchangeAlgorithmsField = value;
        }
    }
    [XmlElement(ElementName="vserver", Namespace="")]
    public string Vserver
    {
      get
        {
          return this.VserverField;
        }
      set
        {
          this.VserverField = value;
        }
    }
   }
  /// <summary>
  /// Empty, non-partial reply type. Only the results root is mapped, so nothing beyond what
  /// ApiResult provides is captured.
  /// </summary>
  [XmlRoot(ElementName="results", Namespace="")]

  public class SecuritySshAddResult : ApiResult
  {
   }
}
