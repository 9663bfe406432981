using System.Collections.Generic;
using GaldaLor.Filer.Cluster.Aggr;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
    /// <summary>
    /// This API is the same as the 'aggr-add' API except that it is to be
    ///             used exclusively for creating a new SyncMirror mirror. This API will
    ///             add a new plex to the current aggregate (for an unmirrored aggregate)
    ///             or will add a new mirror plex (for a mirrored aggregate).&lt;br&gt;
    ///             You must specify the disks to be used in the new plex in
    ///             &lt;COMPANY___&gt;mirror-disks&lt;/&gt;.&lt;br&gt;
    ///             Optionally, if you want to override the disks placement logic and
    ///             specify raidgroup for each disk, you may use yet undocumented,
    ///             'disk-info' in &lt;COMPANY___&gt;mirror-disks&lt;/&gt;.
    /// </summary>
    [XmlRoot("aggr-mirror")]
    public partial class AggrMirror : NaApi<AggrMirrorResult>{
        private string AggregateField;
        private bool? AllowMixedRpmField;
        private bool? AllowSameCarrierField;
        private bool? ForceField;
        private bool? IgnorePoolChecksField;
        private DiskInfo[] MirrorDisksField;
        private bool? OverrideVfilerOwnershipField;
        private bool? PreCheckField;


        /// <summary>
        /// Name of aggregate
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate { 
            get { return this.AggregateField; }
            set { this.AggregateField = value; }
        }


        /// <summary>
        /// Basically, eliminates the restriction
            ///             that all the drives in an aggregate need to have the same rpm range.
        /// </summary>
        [XmlElement("allow-mixed-rpm")]
        public bool? AllowMixedRpm { 
            get { return this.AllowMixedRpmField; }
            set {
            	// Any assignment, null included, sets the flag, and the setter never clears it.
            	this.AllowMixedRpmField = value;
				this.AllowMixedRpmSpecified = true;
            }
        }
		bool AllowMixedRpmSpecified;


        /// <summary>
        /// By default, the check is on for an non
            ///             aggregate but must be turned off explicitly for an aggregate.
        /// </summary>
        [XmlElement("allow-same-carrier")]
        public bool? AllowSameCarrier { 
            get { return this.AllowSameCarrierField; }
            set {
            	this.AllowSameCarrierField = value;
				this.AllowSameCarrierSpecified = true;
            }
        }
		bool AllowSameCarrierSpecified;


        /// <summary>
        /// Setting force, even to null, marks it specified, as with the other boolean options.
        /// </summary>
        [XmlElement("force")]
        public bool? Force { 
            get { return this.ForceField; }
            set {
            	this.ForceField = value;
				this.ForceSpecified = true;
            }
        }
		bool ForceSpecified;


        /// <summary>
        /// Will not check for compatibility of disk pool members.
        /// </summary>
        [XmlElement("ignore-pool-checks")]
        public bool? IgnorePoolChecks { 
            get { return this.IgnorePoolChecksField; }
            set {
            	this.IgnorePoolChecksField = value;
				this.IgnorePoolChecksSpecified = true;
            }
        }
		bool IgnorePoolChecksSpecified;


        /// <summary>
        /// List of disks to add
        /// </summary>
        [XmlArray("mirror-disks"), XmlArrayItem("disk-info")]
        public DiskInfo[] MirrorDisks { 
            // Serialized as <mirror-disks> with one <disk-info> per entry; two entries give
            // <mirror-disks><disk-info>…</disk-info><disk-info>…</disk-info></mirror-disks>. A
            // null array omits the element the summary says must be given, and an empty array
            // sends it with no disks.
            get { return this.MirrorDisksField; }
            set { this.MirrorDisksField = value; }
        }


        /// <summary>
        /// Overrides the ownership of the foreign disks, changing ownership of the disks to the filer.  This option is only valid if a disk that is being added to an aggregate is foreign.  Otherwise, the command will fail with an error.
        /// </summary>
        [XmlElement("override-vfiler-ownership")]
        public bool? OverrideVfilerOwnership { 
            // Only valid when a disk being added is foreign. Otherwise the request fails with an
            // error.
            get { return this.OverrideVfilerOwnershipField; }
            set {
            	this.OverrideVfilerOwnershipField = value;
				this.OverrideVfilerOwnershipSpecified = true;
            }
        }
		bool OverrideVfilerOwnershipSpecified;


        /// <summary>
        /// The galdalor-sim patten doesn't apply in here.&lt;br&gt;
            ///             Specifies whether or not to do a dry run, which will
            ///             report any warnings or errors but does not actually add
            ///             the disk to the aggregate.
        /// </summary>
        [XmlElement("pre-check")]
        public bool? PreCheck { 
            // true asks for a dry run. Warnings and errors come back in pre-check-results, and no
            // disk is added.
            get { return this.PreCheckField; }
            set {
            	this.PreCheckField = value;
				this.PreCheckSpecified = true;
            }
        }
		bool PreCheckSpecified;
    }

    [XmlRoot("results")]
    public partial class AggrMirrorResult : ApiResult {
        private DiskInfo[] BadDisksField;
        private global::GaldaLor.Filer.Aggr.WarningCode[] PreCheckResultsField;


        /// <summary>
        /// List of reasons why some disks can't be used.
        /// </summary>
        [XmlArray("bad-disks"), XmlArrayItem("disk-info")]
        public DiskInfo[] BadDisks { 
            // Entries are read from <disk-info> items inside <bad-disks>. The array is null when
            // the element is absent and empty when it has no items.
            get { return this.BadDisksField; }
            set { this.BadDisksField = value; }
        }


        /// <summary>
        /// List that contains information on errors and
            ///             warnings found after doing a dry run.  Only valid if pre-check is
            ///             set to true.
        /// </summary>
        [XmlArray("pre-check-results"), XmlArrayItem("warning-code")]
        public global::GaldaLor.Filer.Aggr.WarningCode[] PreCheckResults { 
            // Only meaningful for pre-check runs. Items are read from <warning-code> elements.
            get { return this.PreCheckResultsField; }
            set { this.PreCheckResultsField = value; }
        }
    }
}
