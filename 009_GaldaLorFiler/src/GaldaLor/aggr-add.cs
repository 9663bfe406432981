/*
 * Builds the aggr-add request and receives its reply. AggrAdd is serialized with root aggr-add.
 * The generic argument of NaApi ties it to AggrAddResult, whose root element is results. Every
 * nullable value-type member of both classes has a ...Specified flag raised by its setter, so only
 * members the caller assigned are sent. The same flags show which of those elements came back in a
 * reply. Disk lists go out and come back as wrapped arrays of DiskInfo.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Aggr
	    {
	        [XmlRoot("aggr-add")]
	        public partial class AggrAdd : NaApi<AggrAddResult>
	        {
	    		/// <summary>
	    		/// Ten flags, one per bool? or int? request member. All start false, so a new
	    		/// AggrAdd serializes only the string and array members the caller fills in.
	    		/// </summary>
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowMixedRpmSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSameCarrierSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CacheRaidGroupSizeSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskSizeSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceCacheSizeSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSparePoolSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnorePoolChecksSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreCheckSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SimulateSpecified;
	    		/// <summary>
	    		/// Aggregate has no flag and is sent only when non-null.
	    		/// </summary>
	    		[XmlElement("aggregate")]
	    		public string Aggregate
	    		{
	    			get { return _aggregate; }
	    			set
                    { 
                        _aggregate = value; 
                    }
                }
                private string _aggregate;

                [XmlElement("allow-mixed-rpm")]
	    		public bool?  AllowMixedRpm
	    		{
	    			get { return _allowMixedRpm; }
	    			set
                    { 
                        _allowMixedRpm = value; 
                        // Setting AllowMixedRpm = false still raises the flag, so
                        // <allow-mixed-rpm>false</allow-mixed-rpm> is sent explicitly rather than
                        // left out.
                        AllowMixedRpmSpecified = true;
                    }
                }
                private bool? _allowMixedRpm;

                [XmlElement("allow-same-carrier")]
	    		public bool?  AllowSameCarrier
	    		{
	    			get { return _allowSameCarrier; }
	    			set
                    { 
                        _allowSameCarrier = value; 
                        AllowSameCarrierSpecified = true;
                    }
                }
                private bool? _allowSameCarrier;

                [XmlElement("cache-raid-group-size")]
	    		public int?  CacheRaidGroupSize
	    		{
	    			get { return _cacheRaidGroupSize; }
	    			set
                    { 
                        _cacheRaidGroupSize = value; 
                        // CacheRaidGroupSize is an int? like DiskCount and DiskSize. Each is
                        // written as plain integer text once set.
                        CacheRaidGroupSizeSpecified = true;
                    }
                }
                private int? _cacheRaidGroupSize;

                [XmlElement("cache-raid-type")]
	    		public string CacheRaidType
	    		{
	    			get { return _cacheRaidType; }
	    			set
                    { 
                        _cacheRaidType = value; 
                    }
                }
                private string _cacheRaidType;

                [XmlElement("checksum-style")]
	    		public string ChecksumStyle
	    		{
	    			get { return _checksumStyle; }
	    			set
                    { 
                        _checksumStyle = value; 
                    }
                }
                private string _checksumStyle;

                [XmlElement("disk-count")]
	    		public int?  DiskCount
	    		{
	    			get { return _diskCount; }
	    			set
                    { 
                        _diskCount = value; 
                        DiskCountSpecified = true;
                    }
                }
                private int? _diskCount;

                /// <summary>
                /// DiskSize (int?) and DiskSizeWithUnit (string) map to separate elements. Both are
                /// sent if both are set, and no code here keeps them apart.
                /// </summary>
                [XmlElement("disk-size")]
	    		public int?  DiskSize
	    		{
	    			get { return _diskSize; }
	    			set
                    { 
                        _diskSize = value; 
                        DiskSizeSpecified = true;
                    }
                }
                private int? _diskSize;

                [XmlElement("disk-size-with-unit")]
	    		public string DiskSizeWithUnit
	    		{
	    			get { return _diskSizeWithUnit; }
	    			set
                    { 
                        _diskSizeWithUnit = value; 
                    }
                }
                private string _diskSizeWithUnit;

                [XmlElement("disk-type")]
	    		public string DiskType
	    		{
	    			get { return _diskType; }
	    			set
                    { 
                        _diskType = value; 
                    }
                }
                private string _diskType;

	    		/// <summary>
	    		/// A two-entry Disks array serializes as
	    		/// &lt;disks&gt;&lt;disk-info&gt;…&lt;/disk-info&gt;&lt;disk-info&gt;…&lt;/disk-info&gt;&lt;/disks&gt;.
	    		/// Leaving it null sends no disks element.
	    		/// </summary>
	    		[XmlArrayItem("disk-info")]
	    		[XmlArray("disks")]
	    		public DiskInfo[] Disks
	    		{
	    			get { return _disks; }
	    			set
	    			{
	    				_disks = value;
	    			}
	    		}
	    		private DiskInfo[] _disks;

                [XmlElement("force-cache-size")]
	    		public bool?  ForceCacheSize
	    		{
	    			get { return _forceCacheSize; }
	    			set
                    { 
                        _forceCacheSize = value; 
                        ForceCacheSizeSpecified = true;
                    }
                }
                private bool? _forceCacheSize;

                [XmlElement("force-spare-pool")]
	    		public bool?  ForceSparePool
	    		{
	    			get { return _forceSparePool; }
	    			set
                    { 
                        _forceSparePool = value; 
                        ForceSparePoolSpecified = true;
                    }
                }
                private bool? _forceSparePool;

                [XmlElement("group-selection-mode")]
	    		public string GroupSelectionMode
	    		{
	    			get { return _groupSelectionMode; }
	    			set
                    { 
                        _groupSelectionMode = value; 
                    }
                }
                private string _groupSelectionMode;

                [XmlElement("ignore-pool-checks")]
	    		public bool?  IgnorePoolChecks
	    		{
	    			get { return _ignorePoolChecks; }
	    			set
                    { 
                        _ignorePoolChecks = value; 
                        IgnorePoolChecksSpecified = true;
                    }
                }
                private bool? _ignorePoolChecks;

	    		/// <summary>
	    		/// Uses the same disk-info item name as Disks, but under the mirror-disks wrapper,
	    		/// so the two lists stay distinct in the XML.
	    		/// </summary>
	    		[XmlArrayItem("disk-info")]
	    		[XmlArray("mirror-disks")]
	    		public DiskInfo[] MirrorDisks
	    		{
	    			get { return _mirrorDisks; }
	    			set
	    			{
	    				_mirrorDisks = value;
	    			}
	    		}
	    		private DiskInfo[] _mirrorDisks;

                [XmlElement("pre-check")]
	    		public bool?  PreCheck
	    		{
	    			get { return _preCheck; }
	    			set
                    { 
                        _preCheck = value; 
                        // PreCheck = true sends <pre-check>true</pre-check>. The reply's
                        // pre-check-results list is where the result class collects warning codes.
                        PreCheckSpecified = true;
                    }
                }
                private bool? _preCheck;

                [XmlElement("raid-group")]
	    		public string RaidGroup
	    		{
	    			get { return _raidGroup; }
	    			set
                    { 
                        _raidGroup = value; 
                    }
                }
                private string _raidGroup;

                [XmlElement("simulate")]
	    		public bool?  Simulate
	    		{
	    			get { return _simulate; }
	    			set
                    { 
                        _simulate = value; 
                        // Simulate follows the same pattern: unset means no simulate element is
                        // sent at all.
                        SimulateSpecified = true;
                    }
                }
                private bool? _simulate;

                /// <summary>
                /// Upgrade64bitMode is a string sent verbatim. The related Upgrade64bitCookie comes
                /// back in the result as a decimal?.
                /// </summary>
                [XmlElement("upgrade-64bit-mode")]
	    		public string Upgrade64bitMode
	    		{
	    			get { return _upgrade64bitMode; }
	    			set
                    { 
                        _upgrade64bitMode = value; 
                    }
                }
                private string _upgrade64bitMode;

			    /// <summary>
			    /// XmlSerializer needs this public parameterless constructor.
			    /// </summary>
			    public AggrAdd() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public partial class AggrAddResult : ApiResult
			{
	    		/// <summary>
	    		/// These flags are raised only when the corresponding element appears in the
	    		/// deserialized reply, or when code assigns the property.
	    		/// </summary>
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Upgrade64bitCookieSpecified;
	    		/// <summary>
	    		/// BadDisks, SelectedDisks and SelectedMirrorDisks all read disk-info items from
	    		/// differently named wrappers. A wrapper absent from the reply leaves its array
	    		/// null.
	    		/// </summary>
	    		[XmlArrayItem("disk-info")]
	    		[XmlArray("bad-disks")]
	    		public DiskInfo[] BadDisks
	    		{
	    			get { return _badDisks; }
	    			set
	    			{
	    				_badDisks = value;
	    			}
	    		}
	    		private DiskInfo[] _badDisks;

	    		/// <summary>
	    		/// PreCheckResults holds one WarningCode per warning-code element inside
	    		/// pre-check-results.
	    		/// </summary>
	    		[XmlArrayItem("warning-code")]
	    		[XmlArray("pre-check-results")]
	    		public WarningCode[] PreCheckResults
	    		{
	    			get { return _preCheckResults; }
	    			set
	    			{
	    				_preCheckResults = value;
	    			}
	    		}
	    		private WarningCode[] _preCheckResults;

                [XmlElement("result-error-code")]
	    		public long?  ResultErrorCode
	    		{
	    			get { return _resultErrorCode; }
	    			set
                    { 
                        _resultErrorCode = value; 
                        // A reply containing <result-error-code>5</result-error-code> sets
                        // ResultErrorCode to 5 and this flag to true. Without that element the
                        // code stays null and the flag false.
                        ResultErrorCodeSpecified = true;
                    }
                }
                private long? _resultErrorCode;

                [XmlElement("result-error-message")]
	    		public string ResultErrorMessage
	    		{
	    			get { return _resultErrorMessage; }
	    			set
                    { 
                        _resultErrorMessage = value; 
                    }
                }
                private string _resultErrorMessage;

                /// <summary>
                /// ResultJobid is read as xs:decimal. A non-numeric value makes deserialization
                /// throw an InvalidOperationException.
                /// </summary>
                [XmlElement("result-jobid")]
	    		public decimal?  ResultJobid
	    		{
	    			get { return _resultJobid; }
	    			set
                    { 
                        _resultJobid = value; 
                        ResultJobidSpecified = true;
                    }
                }
                private decimal? _resultJobid;

                [XmlElement("result-status")]
	    		public string ResultStatus
	    		{
	    			get { return _resultStatus; }
	    			set
                    { 
                        _resultStatus = value; 
                    }
                }
                private string _resultStatus;

	    		[XmlArrayItem("disk-info")]
	    		[XmlArray("selected-disks")]
	    		public DiskInfo[] SelectedDisks
	    		{
	    			get { return _selectedDisks; }
	    			set
	    			{
	    				_selectedDisks = value;
	    			}
	    		}
	    		private DiskInfo[] _selectedDisks;

	    		[XmlArrayItem("disk-info")]
	    		[XmlArray("selected-mirror-disks")]
	    		public DiskInfo[] SelectedMirrorDisks
	    		{
	    			get { return _selectedMirrorDisks; }
	    			set
	    			{
	    				_selectedMirrorDisks = value;
	    			}
	    		}
	    		private DiskInfo[] _selectedMirrorDisks;

                /// <summary>
                /// Upgrade64bitCookie uses decimal?, so integer text longer than a long can hold
                /// still parses.
                /// </summary>
                [XmlElement("upgrade-64bit-cookie")]
	    		public decimal?  Upgrade64bitCookie
	    		{
	    			get { return _upgrade64bitCookie; }
	    			set
                    { 
                        _upgrade64bitCookie = value; 
                        Upgrade64bitCookieSpecified = true;
                    }
                }
                private decimal? _upgrade64bitCookie;

			}
			#endregion
	    }
	}
}
