/*
 * Maps one plex-info element through XmlSerializer. Plain properties hold the online and resync
 * state, the name and status strings, and a nested array of RaidGroupInfo items. Pool, ResyncLevel
 * and ResyncingPercentage set their ...Specified flags in their setters, so they are written only
 * after being assigned. IsOnline and IsResyncing have no flag and are written as nil when null.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Aggr
	    {
	        [XmlRoot("plex-info")]
	        public partial class PlexInfo : NaSerializable
	        {
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoolSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResyncLevelSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResyncingPercentageSpecified;
	    		/// <summary>
	    		/// IsOnline and IsResyncing have no Specified flag, so a null value still produces
	    		/// an element marked nil.
	    		/// </summary>
	    		[XmlElement("is-online")]
	    		public bool?  IsOnline
	    		{
	    			get { return _isOnline; }
	    			set
                    { 
                        _isOnline = value; 
                    }
                }
                private bool? _isOnline;

                [XmlElement("is-resyncing")]
	    		public bool?  IsResyncing
	    		{
	    			get { return _isResyncing; }
	    			set
                    { 
                        _isResyncing = value; 
                    }
                }
                private bool? _isResyncing;

                [XmlElement("name")]
	    		public string Name
	    		{
	    			get { return _name; }
	    			set
                    { 
                        _name = value; 
                    }
                }
                private string _name;

                [XmlElement("plex-status")]
	    		public string PlexStatus
	    		{
	    			get { return _plexStatus; }
	    			set
                    { 
                        _plexStatus = value; 
                    }
                }
                private string _plexStatus;

                [XmlElement("pool")]
	    		public int?  Pool
	    		{
	    			get { return _pool; }
	    			set
                    { 
                        _pool = value; 
                        PoolSpecified = true;
                    }
                }
                private int? _pool;

	    		/// <summary>
	    		/// XmlArray and XmlArrayItem produce a wrapper:
	    		/// &lt;raid-groups&gt;&lt;raid-group-info&gt;…&lt;/raid-group-info&gt;&lt;/raid-groups&gt;,
	    		/// one inner element per array entry. A null array omits raid-groups. An empty
	    		/// array writes an empty raid-groups element.
	    		/// </summary>
	    		[XmlArrayItem("raid-group-info")]
	    		[XmlArray("raid-groups")]
	    		public RaidGroupInfo[] RaidGroups
	    		{
	    			get { return _raidGroups; }
	    			set
	    			{
	    				_raidGroups = value;
	    			}
	    		}
	    		private RaidGroupInfo[] _raidGroups;

                [XmlElement("resync-level")]
	    		public int?  ResyncLevel
	    		{
	    			get { return _resyncLevel; }
	    			set
                    { 
                        _resyncLevel = value; 
                        ResyncLevelSpecified = true;
                    }
                }
                private int? _resyncLevel;

                [XmlElement("resyncing-percentage")]
	    		public int?  ResyncingPercentage
	    		{
	    			get { return _resyncingPercentage; }
	    			set
                    { 
                        _resyncingPercentage = value; 
                        // On read, a present resyncing-percentage element reaches this setter, so
                        // the flag tells whether the reply contained it.
                        ResyncingPercentageSpecified = true;
                    }
                }
                private int? _resyncingPercentage;

			    public PlexInfo() : base() { }
			}
	    }
	}
}
