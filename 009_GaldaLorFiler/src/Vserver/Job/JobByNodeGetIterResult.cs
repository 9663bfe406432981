using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of JobByNodeGetIter.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class JobByNodeGetIterResult : GaldaLor.ApiResult {
		private Filer.Vserver.Job.JobInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Information about the job<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArray("attributes-list")]
		[System.Xml.Serialization.XmlArrayItem("job-info")]
        public Filer.Vserver.Job.JobInfo[] AttributesList { 
            // One page of job-info entries. It may be null when the element is absent, so test it
            // before iterating.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }


        /// <summary>
        /// The opaque token used for iterative queries.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("next-tag")]
        public string NextTag { 
            // An opaque token for iterating. Pass it back unchanged and never parse it.
            get { return NextTagField; }
            set { NextTagField = value; }
        }


        /// <summary>
        /// The total number of jobs.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("num-records")]
        public System.Nullable<long> NumRecords { 
            // This is the total job count, which can be larger than the number of entries in
            // AttributesList when a page is capped.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
	}
}
