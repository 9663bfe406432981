using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Snapmirror {
/// <summary>
/// Information about a SnapMirror relationship from the destination.
///
/// * &lt;b&gt;destination-location&lt;/b&gt; - Combination of the destination Storage
/// Virtual Machine (SVM) and destination volume separated by a colon.
///
/// * &lt;b&gt;destination-volume&lt;/b&gt; - Name of the destination volume.
///
/// * &lt;b&gt;destination-vserver&lt;/b&gt; - Name of the destination Vserver.
///
/// * &lt;b&gt;is-constituent&lt;/b&gt; - is-constituent indicates if the destination
/// volume is a data protection mirror constituent.
///    &lt;ul&gt;
///    &lt;li&gt;True - for a data protection mirror constituent.&lt;/li&gt;
///    &lt;li&gt;False - not for a data protection mirror constituent.&lt;/li&gt;
///    &lt;/ul&gt;
///
/// * &lt;b&gt;policy-type&lt;/b&gt; - Specifies the data protection SnapMirror policy
/// type.
///
/// * &lt;b&gt;progress-last-updated&lt;/b&gt; - This is the time when SnapMirror last
/// reported the number of bytes transferred.
///
/// * &lt;b&gt;relationship-group-type&lt;/b&gt; - This indicates if the SnapMirror
/// relationship is for a data protection mirror with a source or destination
/// Vserver.
///
/// * &lt;b&gt;relationship-id&lt;/b&gt; - The unique identifier associated with the
/// replication relationship.
///
/// * &lt;b&gt;relationship-status&lt;/b&gt; - This indicates the status of the
/// SnapMirror relationship.
///
/// * &lt;b&gt;relationship-type&lt;/b&gt; - Specifies the type of the SnapMirror
/// relationship.
///
/// * &lt;b&gt;source-location&lt;/b&gt; - Combination of the source Storage Virtual
/// Machine (SVM) and source volume separated by a colon.
///
/// * &lt;b&gt;source-volume&lt;/b&gt; - Name of the source volume of the relationship.
///
/// * &lt;b&gt;source-volume-node&lt;/b&gt; - Node that houses the source volume of
/// the SnapMirror relationship.
///
/// * &lt;b&gt;source-vserver&lt;/b&gt; - Name of the source Vserver.
///
/// * &lt;b&gt;transfer-progress&lt;/b&gt; - transfer-progress is the number of bytes
/// that SnapMirror has transferred for the relationship.
/// </summary>
[XmlRoot("snapmirror-destination-info")]
public partial class SnapmirrorDestinationInfo : NaSerializable {
private string DestinationLocationField;
private string DestinationVolumeField;
private string DestinationVserverField;
private bool? IsConstituentField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConstituentSpecified;
private string PolicyTypeField;
private int? ProgressLastUpdatedField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProgressLastUpdatedSpecified;
private string RelationshipGroupTypeField;
private string RelationshipIdField;
private string RelationshipStatusField;
private string RelationshipTypeField;
private string SourceLocationField;
private string SourceVolumeField;
private string SourceVolumeNodeField;
private string SourceVserverField;
private decimal? TransferProgressField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransferProgressSpecified;
/// <summary>
/// A reply may carry both the location string and the vserver and volume pair for the same end.
/// Nothing here keeps the two consistent.
/// </summary>
[XmlElement("destination-location")]
public string DestinationLocation  {
    get {
        return this.DestinationLocationField;
    }
    set {
        this.DestinationLocationField = value;
    }
}

[XmlElement("destination-volume")]
public string DestinationVolume  {
    get {
        return this.DestinationVolumeField;
    }
    set {
        this.DestinationVolumeField = value;
    }
}

[XmlElement("destination-vserver")]
public string DestinationVserver  {
    get {
        return this.DestinationVserverField;
    }
    set {
        this.DestinationVserverField = value;
    }
}

/// <summary>
/// This has three states: null when is-constituent was absent, otherwise true or false.
/// </summary>
[XmlElement("is-constituent")]
public bool? IsConstituent  {
    get {
        return this.IsConstituentField;
    }
    set {
        this.IsConstituentField = value;
        this.IsConstituentSpecified = true;
    }
}

[XmlElement("policy-type")]
public string PolicyType  {
    get {
        return this.PolicyTypeField;
    }
    set {
        this.PolicyTypeField = value;
    }
}

/// <summary>
/// The time is held as an int. It is null when the element was absent, and any assignment sets its
/// Specified flag.
/// </summary>
[XmlElement("progress-last-updated")]
public int? ProgressLastUpdated  {
    get {
        return this.ProgressLastUpdatedField;
    }
    set {
        this.ProgressLastUpdatedField = value;
        this.ProgressLastUpdatedSpecified = true;
    }
}

[XmlElement("relationship-group-type")]
public string RelationshipGroupType  {
    get {
        return this.RelationshipGroupTypeField;
    }
    set {
        this.RelationshipGroupTypeField = value;
    }
}

/// <summary>
/// The id is kept as a string, so compare it as text rather than parsing it.
/// </summary>
[XmlElement("relationship-id")]
public string RelationshipId  {
    get {
        return this.RelationshipIdField;
    }
    set {
        this.RelationshipIdField = value;
    }
}

/// <summary>
/// The status, type, group type and policy type are all kept as the text the cluster sends, with no
/// enum mapping.
/// </summary>
[XmlElement("relationship-status")]
public string RelationshipStatus  {
    get {
        return this.RelationshipStatusField;
    }
    set {
        this.RelationshipStatusField = value;
    }
}

[XmlElement("relationship-type")]
public string RelationshipType  {
    get {
        return this.RelationshipTypeField;
    }
    set {
        this.RelationshipTypeField = value;
    }
}

[XmlElement("source-location")]
public string SourceLocation  {
    get {
        return this.SourceLocationField;
    }
    set {
        this.SourceLocationField = value;
    }
}

[XmlElement("source-volume")]
public string SourceVolume  {
    get {
        return this.SourceVolumeField;
    }
    set {
        this.SourceVolumeField = value;
    }
}

[XmlElement("source-volume-node")]
public string SourceVolumeNode  {
    get {
        return this.SourceVolumeNodeField;
    }
    set {
        this.SourceVolumeNodeField = value;
    }
}

[XmlElement("source-vserver")]
public string SourceVserver  {
    get {
        return this.SourceVserverField;
    }
    set {
        this.SourceVserverField = value;
    }
}

/// <summary>
/// The byte count is held as a decimal. For example, 1073741824 is 1 GiB. ProgressLastUpdated tells
/// when the count was last reported.
/// </summary>
[XmlElement("transfer-progress")]
public decimal? TransferProgress  {
    get {
        return this.TransferProgressField;
    }
    set {
        this.TransferProgressField = value;
        this.TransferProgressSpecified = true;
    }
}
}

} /// namespace
