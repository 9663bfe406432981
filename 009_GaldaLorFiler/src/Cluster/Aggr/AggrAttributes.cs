using System.Linq;
using GaldaLor.Filer.Cluster.Aggr;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
    [XmlRoot("aggr-attributes")]
    public partial class AggrAttributes : NaSerializable {
        private Aggr64bitUpgradeAttributes Aggr64bitUpgradeAttributesField;
        private AggrFsAttributes AggrFsAttributesField;
        private AggrInodeAttributes AggrInodeAttributesField;
        private AggrOwnershipAttributes AggrOwnershipAttributesField;
        private AggrPerformanceAttributes AggrPerformanceAttributesField;
        private AggrRaidAttributes AggrRaidAttributesField;
        private AggrSnaplockAttributes AggrSnaplockAttributesField;
        private AggrSnapmirrorAttributes AggrSnapmirrorAttributesField;
        private AggrSnapshotAttributes AggrSnapshotAttributesField;
        private AggrSpaceAttributes AggrSpaceAttributesField;
        private AggrStripingAttributes AggrStripingAttributesField;
        private AggrVolumeCountAttributes AggrVolumeCountAttributesField;
        private AggrWaflironAttributes AggrWaflironAttributesField;
        private string AggregateNameField;
        private string AggregateUuidField;
        private string AutobalanceStateField;
        private bool? ExcludedFromAutobalanceField;
        private string[] NodesField;
        private string StripingTypeField;


        /// <summary>
        /// Element aggr-64bit-upgrade-attributes ([Aggr.Aggr64bitUpgradeAttributes])
        ///             aggr64bitUpgradeAttributes. General Information about this aggregate's 64-bit
        ///             expansion. This element will be returned only if the aggregate is 64-bit
        ///             expanded or supports 64-bit expansion.
        /// </summary>
        [XmlElement("aggr-64bit-upgrade-attributes")]
        public Aggr64bitUpgradeAttributes Aggr64bitUpgradeAttributes { 
            // Returned only when the aggregate is 64-bit expanded or supports that expansion, so
            // expect null otherwise.
            get { return this.Aggr64bitUpgradeAttributesField;}
            set { 
				this.Aggr64bitUpgradeAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-fs-attributes ([Aggr.AggrFsAttributes]) aggrFsAttributes.
        ///             Attributes relating to file system of this aggregate
        /// </summary>
        [XmlElement("aggr-fs-attributes")]
        public AggrFsAttributes AggrFsAttributes { 
            // Each nested attribute group is a separate object that stays null when its element is
            // missing from the reply. Check it before dereferencing.
            get { return this.AggrFsAttributesField;}
            set { 
				this.AggrFsAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-inode-attributes ([Aggr.AggrInodeAttributes]) aggrInodeAttributes.
        ///             Inode information for this volume as a 64 bit value.
        /// </summary>
        [XmlElement("aggr-inode-attributes")]
        public AggrInodeAttributes AggrInodeAttributes { 
            get { return this.AggrInodeAttributesField;}
            set { 
				this.AggrInodeAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-ownership-attributes ([Aggr.AggrOwnershipAttributes]) aggrOwnershipAttributes.
        ///             Ownership information of this aggregate
        /// </summary>
        [XmlElement("aggr-ownership-attributes")]
        public AggrOwnershipAttributes AggrOwnershipAttributes { 
            get { return this.AggrOwnershipAttributesField;}
            set { 
				this.AggrOwnershipAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-performance-attributes ([Aggr.AggrPerformanceAttributes]) aggrPerformanceAttributes.
        ///             Performance Information of this aggregate
        /// </summary>
        [XmlElement("aggr-performance-attributes")]
        public AggrPerformanceAttributes AggrPerformanceAttributes { 
            get { return this.AggrPerformanceAttributesField;}
            set { 
				this.AggrPerformanceAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-raid-attributes ([Aggr.AggrRaidAttributes]) aggrRaidAttributes
        /// </summary>
        [XmlElement("aggr-raid-attributes")]
        public AggrRaidAttributes AggrRaidAttributes { 
            get { return this.AggrRaidAttributesField;}
            set { 
				this.AggrRaidAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-snaplock-attributes ([Aggr.AggrSnaplockAttributes]) aggrSnaplockAttributes.
        ///             Snaplock attributes for this aggregate
        /// </summary>
        [XmlElement("aggr-snaplock-attributes")]
        public AggrSnaplockAttributes AggrSnaplockAttributes { 
            get { return this.AggrSnaplockAttributesField;}
            set { 
				this.AggrSnaplockAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-snapmirror-attributes ([Aggr.AggrSnapmirrorAttributes]) aggrSnapmirrorAttributes.
        ///             Information of snapmirror relationship for this aggregate.
        /// </summary>
        [XmlElement("aggr-snapmirror-attributes")]
        public AggrSnapmirrorAttributes AggrSnapmirrorAttributes { 
            get { return this.AggrSnapmirrorAttributesField;}
            set { 
				this.AggrSnapmirrorAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-snapshot-attributes ([Aggr.AggrSnapshotAttributes]) aggrSnapshotAttributes.
        ///             Information about snapshot reserved space of this aggregate
        /// </summary>
        [XmlElement("aggr-snapshot-attributes")]
        public AggrSnapshotAttributes AggrSnapshotAttributes { 
            get { return this.AggrSnapshotAttributesField;}
            set { 
				this.AggrSnapshotAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-space-attributes ([Aggr.AggrSpaceAttributes]) aggrSpaceAttributes.
        ///             Disk usage information. All space related attributes should be 64 bit
        ///             values.
        /// </summary>
        [XmlElement("aggr-space-attributes")]
        public AggrSpaceAttributes AggrSpaceAttributes { 
            // The space values inside are described as 64-bit, so they need 64-bit types to hold
            // them.
            get { return this.AggrSpaceAttributesField;}
            set { 
				this.AggrSpaceAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-striping-attributes ([Aggr.AggrStripingAttributes]) aggrStripingAttributes.
        ///             Attributes related to stripe information of aggregates.
        /// </summary>
        [XmlElement("aggr-striping-attributes")]
        public AggrStripingAttributes AggrStripingAttributes { 
            get { return this.AggrStripingAttributesField;}
            set { 
				this.AggrStripingAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-volume-count-attributes ([Aggr.AggrVolumeCountAttributes]) aggrVolumeCountAttributes.
        ///             Information about volumes in the aggregate.
        /// </summary>
        [XmlElement("aggr-volume-count-attributes")]
        public AggrVolumeCountAttributes AggrVolumeCountAttributes { 
            get { return this.AggrVolumeCountAttributesField;}
            set { 
				this.AggrVolumeCountAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggr-wafliron-attributes ([Aggr.AggrWaflironAttributes]) For internal use only.
        /// </summary>
        [XmlElement("aggr-wafliron-attributes")]
        public AggrWaflironAttributes AggrWaflironAttributes { 
            // For internal use only, per its element description. It is null when the reply does
            // not include it.
            get { return this.AggrWaflironAttributesField;}
            set { 
				this.AggrWaflironAttributesField = value;
			}
        }


        /// <summary>
        /// Element aggregate-name (string) aggregateName.
        ///             Name of aggregate
        /// </summary>
        [XmlElement("aggregate-name")]
        public string AggregateName { 
            get { return this.AggregateNameField;}
            set { 
				this.AggregateNameField = value;
			}
        }


        /// <summary>
        /// Element aggregate-uuid (string) Aggregate-UUID
        /// </summary>
        [XmlElement("aggregate-uuid")]
        public string AggregateUuid { 
            // UUID kept as a string. No format check is made here.
            get { return this.AggregateUuidField;}
            set { 
				this.AggregateUuidField = value;
			}
        }


        /// <summary>
        /// Element autobalance-state (string) autobalanceState.
        ///             Autobalance State.  This contains whether an aggregate is enabled or
        ///             disabled for autobalance, and its progress.
        /// </summary>
        [XmlElement("autobalance-state")]
        public string AutobalanceState { 
            // One string carries both the enabled or disabled state and the progress. Nothing here
            // splits them.
            get { return this.AutobalanceStateField;}
            set { 
				this.AutobalanceStateField = value;
			}
        }


        /// <summary>
        /// Element excluded-from-autobalance (bool) excludedFromAutobalance.
        ///             Is the given aggregate's volume eligible for automatic load balancing
        /// </summary>
        [XmlElement("excluded-from-autobalance")]
        public bool? ExcludedFromAutobalance { 
            get { return this.ExcludedFromAutobalanceField;}
            set { 
				// Any assignment, null included, sets the flag, and the setter never clears it.
				this.ExcludedFromAutobalanceField = value;
				this.ExcludedFromAutobalanceSpecified = true;
			}
        }
		bool ExcludedFromAutobalanceSpecified;


        /// <summary>
        /// Element nodes ([NaElement of string])
        /// </summary>
        [XmlArray("nodes"), XmlArrayItem("node-name")]
        public string[] Nodes { 
            // Serialized as <nodes> with one <node-name> per entry; { "n1", "n2" } gives
            // <nodes><node-name>n1</node-name><node-name>n2</node-name></nodes>. A null array
            // leaves out <nodes>, and an empty one writes it with no children.
            get { return this.NodesField;}
            set { 
				this.NodesField = value;
			}
        }


        /// <summary>
        /// Element striping-type (string) stripingType.
        ///             Striping type of this aggregate. The valid values are Full, Narrow,
        ///             Aligned, None and
        ///             Unknown.
        /// </summary>
        [XmlElement("striping-type")]
        public string StripingType { 
            // Text as reported. The description lists Full, Narrow, Aligned, None and Unknown, but
            // the property accepts any string.
            get { return this.StripingTypeField;}
            set { 
				this.StripingTypeField = value;
			}
        }
    }
}
