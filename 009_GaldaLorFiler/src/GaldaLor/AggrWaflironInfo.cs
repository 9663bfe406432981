/*
 * Maps one aggr-wafliron-info record to and from XML through XmlSerializer. Each property stores
 * into its private backing field. The three nullable numeric setters also switch on a matching
 * ...Specified flag, which the serializer reads to decide whether to write that element. A value
 * that is never assigned therefore stays out of the output. On reading, an element that is present
 * reaches the setter, so its flag ends up true.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Aggr
	    {
	        [XmlRoot("aggr-wafliron-info")]
	        public partial class AggrWaflironInfo : NaSerializable
	        {
	    		/// <summary>
	    		/// XmlIgnore keeps the flag itself out of the XML. Its only job is to gate whether
	    		/// last-start-errno is written.
	    		/// </summary>
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastStartErrnoSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanPercentageSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SummaryScanPercentageSpecified;
	    		[XmlElement("last-start-errno")]
	    		public long?  LastStartErrno
	    		{
	    			get { return _lastStartErrno; }
	    			set
                    { 
                        _lastStartErrno = value; 
                        // Setting LastStartErrno = 12 stores 12 and turns this flag on, so
                        // <last-start-errno>12</last-start-errno> is emitted. Assigning null also
                        // turns the flag on, and no code here turns it back off.
                        LastStartErrnoSpecified = true;
                    }
                }
                private long? _lastStartErrno;

                /// <summary>
                /// Strings carry no Specified flag: XmlSerializer leaves a null string out of the
                /// output and writes any non-null one.
                /// </summary>
                [XmlElement("last-start-error-info")]
	    		public string LastStartErrorInfo
	    		{
	    			get { return _lastStartErrorInfo; }
	    			set
                    { 
                        _lastStartErrorInfo = value; 
                    }
                }
                private string _lastStartErrorInfo;

                [XmlElement("scan-percentage")]
	    		public int?  ScanPercentage
	    		{
	    			get { return _scanPercentage; }
	    			set
                    { 
                        _scanPercentage = value; 
                        ScanPercentageSpecified = true;
                    }
                }
                private int? _scanPercentage;

                [XmlElement("state")]
	    		public string State
	    		{
	    			get { return _state; }
	    			set
                    { 
                        _state = value; 
                    }
                }
                private string _state;

                [XmlElement("summary-scan-percentage")]
	    		public int?  SummaryScanPercentage
	    		{
	    			get { return _summaryScanPercentage; }
	    			set
                    { 
                        _summaryScanPercentage = value; 
                        SummaryScanPercentageSpecified = true;
                    }
                }
                private int? _summaryScanPercentage;

			    public AggrWaflironInfo() : base() { }
			}
	    }
	}
}
