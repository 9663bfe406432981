using System.Xml.Serialization;
namespace GaldaLor.Filer.Ses
{
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("phy-expander-info")]
    public partial class PhyExpanderInfo : NaSerializable
    {
        private int? BayNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BayNumberSpecified;
        private long? CrcErrorCountField;
        private DongleInfo DongleDataField;
        private long? InvalidDwordCountField;
        private string LinkRateField;
        private long? LossDwordCountField;
        private long? PathwayTimeoutField;
        private long? PhyChangeCountField;
        private int? PhyNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyNumberSpecified;
        private string PhyPowerStatusField;
        private long? PhyResetProblemField;
        private string PhyStateField;
        private string PhyTypeField;
        private string PortIdField;
        private string PortStateField;
        private int? PowerCycleCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerCycleCountSpecified;
        private int? ReleaseCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReleaseCountSpecified;
        private int? ReserveCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReserveCountSpecified;
        private long? RunningDisparityCountField;
        #region Properties
        /// <summary>
        /// <para>Bay location of the shelf module in which the phy expander exists.</para>
        /// </summary>
        [XmlElement("bay-number")]
        public int? BayNumber 
        { 
            // The getter hands back whatever was last assigned, null included; it supplies no
            // default.
            get { return this.BayNumberField; }
            set 
            { 
                this.BayNumberField = value;
                // Any assignment, null included, sets BayNumberSpecified to true. The setter never
                // clears the flag, so it stays true after a later null.
                this.BayNumberSpecified = true;
            } 
        }

        /// <summary>
        /// <para>CRC error count for the commands received on the physical link.</para>
        /// </summary>
        [XmlElement("crc-error-count")]
        public long? CrcErrorCount 
        { 
            get { return this.CrcErrorCountField; }
            set 
            { 
                // Unlike the int? members of this class, this long? setter sets no Specified flag.
                // Only the backing field changes.
                this.CrcErrorCountField = value;
            } 
        }

        /// <summary>
        /// <para>The dongle data associated with the module.</para>
        /// </summary>
        [XmlElement("dongle-data")]
        public DongleInfo DongleData 
        { 
            get { return this.DongleDataField; }
            set 
            { 
                // Stores the reference as passed, so later changes to that DongleInfo object show
                // through this property.
                this.DongleDataField = value;
            } 
        }

        /// <summary>
        /// <para>Invalid dword count for the commands received on the physical link.</para>
        /// </summary>
        [XmlElement("invalid-dword-count")]
        public long? InvalidDwordCount 
        { 
            get { return this.InvalidDwordCountField; }
            set 
            { 
                this.InvalidDwordCountField = value;
            } 
        }

        /// <summary>
        /// <para>Phy link rate.</para>
        /// <para>Possible values:</para>
        /// <para><ul>
        /// <li> "three-gbit" : 3.0 Gigabit Per Second Phy Rate
        /// </li>
        /// <li> "six-gbit" : 6.0 Gigabit Per Second Phy Rate
        /// </li>
        /// <li> "twelve-gbit" : 12.0 Gigabit Per Second Phy Rate
        /// </li>
        /// <li> "twenty-two-point-five-gbit" : 22.5 Gigabit Per Second Phy Rate
        /// </li>
        /// <li> "free-phy" : Free phy or SATA device attached.
        /// </li>
        /// <li> "unknown" : Phy rate is not known.
        /// </li>
        /// </ul></para>
        /// </summary>
        [XmlElement("link-rate")]
        public string LinkRate 
        { 
            get { return this.LinkRateField; }
            set 
            { 
                // Any string is accepted. The values listed above are not checked here, so a
                // misspelled rate is stored and sent unchanged.
                this.LinkRateField = value;
            } 
        }

        /// <summary>
        /// <para>Loss of dword synchronization count for the physical link.</para>
        /// </summary>
        [XmlElement("loss-dword-count")]
        public long? LossDwordCount 
        { 
            get { return this.LossDwordCountField; }
            set 
            { 
                // Counters here are long? so large error totals fit. Null means no value was
                // assigned or read, which is not the same as a zero count.
                this.LossDwordCountField = value;
            } 
        }

        /// <summary>
        /// <para>Pathway timeout count for the commands received on the physical link.</para>
        /// </summary>
        [XmlElement("pathway-timeout")]
        public long? PathwayTimeout 
        { 
            get { return this.PathwayTimeoutField; }
            set 
            { 
                // No Specified flag is set for this counter, unlike the int? members.
                this.PathwayTimeoutField = value;
            } 
        }

        /// <summary>
        /// <para>Phy change count that indicates the number of times the phy state has been changed.</para>
        /// </summary>
        [XmlElement("phy-change-count")]
        public long? PhyChangeCount 
        { 
            get { return this.PhyChangeCountField; }
            set 
            { 
                // Like the other long? counters, this one stores null as null rather than turning
                // it into zero.
                this.PhyChangeCountField = value;
            } 
        }

        /// <summary>
        /// <para>Physical number of this phy.</para>
        /// </summary>
        [XmlElement("phy-number")]
        public int? PhyNumber 
        { 
            get { return this.PhyNumberField; }
            set 
            { 
                this.PhyNumberField = value;
                // Any assignment, null included, sets PhyNumberSpecified, and nothing here resets
                // it.
                this.PhyNumberSpecified = true;
            } 
        }

        /// <summary>
        /// <para>Phy power status.</para>
        /// <para>Possible values:</para>
        /// <para><ul>
        /// <li> "full-power" : This phy is operating at full power.
        /// </li>
        /// <li> "reduced-functionality" : This phy is operating at reduced functionality.
        /// </li>
        /// <li> "slumber" : This phy is in slumber power state.
        /// </li>
        /// <li> "doze" : This phy is in doze power state.
        /// </li>
        /// <li> "requested-slumber" : This phy is requesting to enter slumber power state.
        /// </li>
        /// <li> "requested-doze" : This phy is requesting to enter doze power state.
        /// </li>
        /// <li> "unknown" : Phy power status is not known.
        /// </li>
        /// </ul></para>
        /// </summary>
        [XmlElement("phy-power-status")]
        public string PhyPowerStatus 
        { 
            get { return this.PhyPowerStatusField; }
            set 
            { 
                // The power status is stored as free text; the listed values are not enforced.
                this.PhyPowerStatusField = value;
            } 
        }

        /// <summary>
        /// <para>Phy reset problem count indicates the number of times the phy has failed to establish communication.</para>
        /// </summary>
        [XmlElement("phy-reset-problem")]
        public long? PhyResetProblem 
        { 
            get { return this.PhyResetProblemField; }
            set 
            { 
                this.PhyResetProblemField = value;
            } 
        }

        /// <summary>
        /// <para>The current state of the phy.</para>
        /// <para>Possible values:</para>
        /// <para><ul>
        /// <li> "absent" : Phy is absent.
        /// </li>
        /// <li> "enabled-reserved" : Phy is reserved and enabled.
        /// </li>
        /// <li> "enabled-released" : Phy is released and enabled.
        /// </li>
        /// <li> "disabled" : Phy is disabled.
        /// </li>
        /// <li> "unknown" : Phy state is not known.
        /// </li>
        /// <li> "requested-enable-reserved" : Phy is reserved and requested to enable.
        /// </li>
        /// <li> "requested-enable-released" : Phy is released and requested to enable.
        /// </li>
        /// <li> "requested-disable" : Phy is requested to disable.
        /// </li>
        /// <li> "requested-disable-reserved" : Phy is requested to disable and attached device is reserved.
        /// </li>
        /// <li> "requested-disable-released" : Phy is requested to disable and attached device is released.
        /// </li>
        /// </ul></para>
        /// </summary>
        [XmlElement("phy-state")]
        public string PhyState 
        { 
            get { return this.PhyStateField; }
            set 
            { 
                // The phy state is stored unchecked; any string, including one outside the listed
                // values, is kept.
                this.PhyStateField = value;
            } 
        }

        /// <summary>
        /// <para>Device type of the attached SATA/SAS port. E.g. SATA, SSP, EPC (Edge Expander).</para>
        /// </summary>
        [XmlElement("phy-type")]
        public string PhyType 
        { 
            get { return this.PhyTypeField; }
            set 
            { 
                this.PhyTypeField = value;
            } 
        }

        /// <summary>
        /// <para>Identifier of the port.</para>
        /// </summary>
        [XmlElement("port-id")]
        public string PortId 
        { 
            get { return this.PortIdField; }
            set 
            { 
                this.PortIdField = value;
            } 
        }

        /// <summary>
        /// <para>Current state of the port.</para>
        /// <para>Possible values:</para>
        /// <para><ul>
        /// <li> "enabled" : Port is enabled.
        /// </li>
        /// <li> "disabled" : Port is disabled.
        /// </li>
        /// <li> "wide-port" : Two ports are aggregated together into a wide link.
        /// </li>
        /// </ul></para>
        /// </summary>
        [XmlElement("port-state")]
        public string PortState 
        { 
            get { return this.PortStateField; }
            set 
            { 
                // The port state is not checked against enabled, disabled or wide-port.
                this.PortStateField = value;
            } 
        }

        /// <summary>
        /// <para>Indicates the number of times the phy has been powered on.</para>
        /// </summary>
        [XmlElement("power-cycle-count")]
        public int? PowerCycleCount 
        { 
            get { return this.PowerCycleCountField; }
            set 
            { 
                this.PowerCycleCountField = value;
                // Sets PowerCycleCountSpecified on every assignment, null included, and never
                // clears it.
                this.PowerCycleCountSpecified = true;
            } 
        }

        /// <summary>
        /// <para>Release count of the phy on the specified shelf.</para>
        /// </summary>
        [XmlElement("release-count")]
        public int? ReleaseCount 
        { 
            get { return this.ReleaseCountField; }
            set 
            { 
                this.ReleaseCountField = value;
                // Sets ReleaseCountSpecified on every assignment, null included.
                this.ReleaseCountSpecified = true;
            } 
        }

        /// <summary>
        /// <para>Reserve count of the phy on the specified shelf.</para>
        /// </summary>
        [XmlElement("reserve-count")]
        public int? ReserveCount 
        { 
            get { return this.ReserveCountField; }
            set 
            { 
                this.ReserveCountField = value;
                // Sets ReserveCountSpecified on every assignment, null included.
                this.ReserveCountSpecified = true;
            } 
        }

        /// <summary>
        /// <para>Running disparity count for the commands received on the physical link.</para>
        /// </summary>
        [XmlElement("running-disparity-count")]
        public long? RunningDisparityCount 
        { 
            get { return this.RunningDisparityCountField; }
            set 
            { 
                // No Specified flag is set here, in line with the other long? counters.
                this.RunningDisparityCountField = value;
            } 
        }
        #endregion
    }
}
