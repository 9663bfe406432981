using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Volume {
    /// <summary>
    ///
    /// Checks the volume to see if it is eligible for transition. For conversion to SVM, checks if the volume can be successfully moved to a newly created SVM.
    /// </summary>
[XmlRoot("volume-transition-check")]
    public partial class VolumeTransitionCheck : NaApi<VolumeTransitionCheckResult> {
        private bool? NonDisruptiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NonDisruptiveSpecified;
        private bool? OverrideWarningsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverrideWarningsSpecified;
    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// Specifies the destination Vserver name where the volumes can be moved to.
    /// When the operationType is 'move' or 'transition' it is mandatory.
    /// It is ignored for other operations.

    /// </summary>
        [XmlElement("destination-vserver-name")]
        public string DestinationVserverName { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// Specifies if the volume should be transitioned/moved with zero cutover time. Valid in ONTAP 8.3.1 or later.

    /// </summary>
        [XmlElement("non-disruptive")]
        public bool? NonDisruptive {
            get {
                return this.NonDisruptiveField;
            }
            set {
                this.NonDisruptiveField = value;
                // Any assignment, false included, raises the flag and puts non-disruptive in the
                // request. Per the description the element is valid only on ONTAP 8.3.1 or later,
                // so leave it unassigned for earlier releases.
                this.NonDisruptiveSpecified = true;
            }
        }

    /// <summary>
    /// Required property.
    /// <br/>
    /// Specifies the type of the volume transition/move/conversion.
    /// Valid values are 'ontap8.2', 'ontap-8.3', 'move' and 'transition'

    /// </summary>
        [XmlElement("operation-type")]
        public string OperationType { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Specifies if all the warnings reported should be overridden and the operation should be performed.
    /// If set to true, warnings are overrided and the operation is performed. The default value is false.
    /// Valid in ONTAP 8.3.1 or later releases.

    /// </summary>
        [XmlElement("override-warnings")]
        public bool? OverrideWarnings {
            // Getting the value leaves OverrideWarningsSpecified untouched.
            get {
                return this.OverrideWarningsField;
            }
            set {
                this.OverrideWarningsField = value;
                // The documented default is false, yet assigning false still sends
                // override-warnings explicitly. The element is left out only while the flag stays
                // down. The same 8.3.1 note as for NonDisruptive applies.
                this.OverrideWarningsSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Specifies the node where this API is to be executed. Mandatory.

    /// </summary>
        [XmlElement("source-node")]
        public string SourceNode { get; set; }

    /// <summary>
    /// Required property.
    /// <br/>
    /// Specifies the list of volumes to be checked for eligibility.
    /// Mandatory. Maximum number of volumes that can be qualified
    /// in a request is 20.

    /// </summary>
        [XmlArray("volumes")] [XmlArrayItem("volume-transition-volinfo")]
        public VolumeTransitionVolinfo[] Volumes { get; set; }

    }

    /// <summary>
    /// Result for the <see cref="VolumeTransitionCheck"/> API.
/// </summary>
/// <seealso cref="VolumeTransitionCheck"/>
    [XmlRoot("results")]
    public class VolumeTransitionCheckResult : ApiResult {
    }
}
