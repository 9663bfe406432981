using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;

	/// <summary>
	/// Class to use for calling JobByNodeGetIter.
	/// Returns a set of job objects that exist on all nodes in the cluster that belong to the admin vserver. 
	/// It is mainly used by a node management shell to list its own jobs. 
	/// </summary>
	[System.Xml.Serialization.XmlRoot("job-by-node-get-iter")]
	public partial class JobByNodeGetIter : GaldaLor.NaApi<JobByNodeGetIterResult> {
        private Filer.Vserver.Job.JobInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Job.JobInfo QueryField;
        private string TagField;
        /// <summary>
        /// The fields to return. 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public Filer.Vserver.Job.JobInfo DesiredAttributes { 
            // This call lists jobs across all nodes of the admin vserver. The fields populated
            // here pick which job-info fields are returned.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }


        /// <summary>
        /// The maximum number of records to return. 
        /// <br/>
        /// Default: 20
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords { 
            // Page size, 20 by default. Any assignment marks it specified, null included.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }


        /// <summary>
        /// The filter predicate for this operation.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("query")]
        public Filer.Vserver.Job.JobInfo Query { 
            // Only jobs that match the populated fields are returned. A null value omits the
            // element.
            get { return QueryField; }
            set { QueryField = value; }
        }


        /// <summary>
        /// The value should be empty ("").
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("tag")]
        public string Tag { 
            get { return TagField; }
            set { TagField = value; }
        }

	}
}
