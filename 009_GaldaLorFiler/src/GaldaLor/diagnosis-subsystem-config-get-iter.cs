/*
 * Maps the diagnosis-subsystem-config-get-iter request and its results reply. The request uses
 * DiagnosisSubsystemConfigInfo twice: as Query, and as DesiredAttributes. It also carries an
 * optional MaxRecords, sent only once assigned, and a Tag string. The reply returns matching
 * DiagnosisSubsystemConfigInfo items in attributes-list, with num-records and next-tag beside
 * them.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Diagnosis
	    {
	        [XmlRoot("diagnosis-subsystem-config-get-iter")]
	        public partial class DiagnosisSubsystemConfigGetIter : NaApi<DiagnosisSubsystemConfigGetIterResult>
	        {
	    		/// <summary>
	    		/// MaxRecordsSpecified starts false, so no max-records element is sent until
	    		/// MaxRecords is set. MaxRecords = 20 sends
	    		/// &lt;max-records&gt;20&lt;/max-records&gt;.
	    		/// </summary>
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	    		/// <summary>
	    		/// DesiredAttributes and Query share a type but serialize under different element
	    		/// names, so the same object shape fills either role. Each is omitted while null.
	    		/// </summary>
	    		[XmlElement("desired-attributes")]
	    		public DiagnosisSubsystemConfigInfo DesiredAttributes
	    		{
	    			get { return _desiredAttributes; }
	    			set
                    { 
                        _desiredAttributes = value; 
                    }
                }
                private DiagnosisSubsystemConfigInfo _desiredAttributes;

                [XmlElement("max-records")]
	    		public long?  MaxRecords
	    		{
	    			get { return _maxRecords; }
	    			set
                    { 
                        _maxRecords = value; 
                        MaxRecordsSpecified = true;
                    }
                }
                private long? _maxRecords;

                [XmlElement("query")]
	    		public DiagnosisSubsystemConfigInfo Query
	    		{
	    			get { return _query; }
	    			set
                    { 
                        _query = value; 
                    }
                }
                private DiagnosisSubsystemConfigInfo _query;

                [XmlElement("tag")]
	    		public string Tag
	    		{
	    			get { return _tag; }
	    			set
                    { 
                        _tag = value; 
                    }
                }
                private string _tag;

			    public DiagnosisSubsystemConfigGetIter() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class DiagnosisSubsystemConfigGetIterResult : ApiResult
			{
	    		/// <summary>
	    		/// Items are diagnosis-subsystem-config-info elements under attributes-list. A
	    		/// reply without that wrapper leaves the array null, not empty.
	    		/// </summary>
	    		[XmlArrayItem("diagnosis-subsystem-config-info")]
	    		[XmlArray("attributes-list")]
	    		public DiagnosisSubsystemConfigInfo[] AttributesList
	    		{
	    			get { return _attributesList; }
	    			set
	    			{
	    				_attributesList = value;
	    			}
	    		}
	    		private DiagnosisSubsystemConfigInfo[] _attributesList;

                /// <summary>
                /// NextTag is the same kind of string the request's Tag property holds.
                /// </summary>
                [XmlElement("next-tag")]
	    		public string NextTag
	    		{
	    			get { return _nextTag; }
	    			set
                    { 
                        _nextTag = value; 
                    }
                }
                private string _nextTag;

                /// <summary>
                /// NumRecords is read independently of AttributesList. Nothing here checks it
                /// against the array's length.
                /// </summary>
                [XmlElement("num-records")]
	    		public long?  NumRecords
	    		{
	    			get { return _numRecords; }
	    			set
                    { 
                        _numRecords = value; 
                    }
                }
                private long? _numRecords;

			}
			#endregion
	    }
	}
}
