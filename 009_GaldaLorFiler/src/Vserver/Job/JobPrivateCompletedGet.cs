using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Job
{
    ///<summary>
    /// Returns the information about a completed job. The user must have 
    /// permission to view the job with this API to get information about it. 
    ///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
    ///  <br>
    /// ENTRY_DOESNT_EXIST - No such job exists. 
    /// <br>
    /// EPERM - Insufficient privileges: not administrator. 
    /// <br>
    /// EINVAL - Job id is within the internal range, and the privilege is insufficient.
    /// <br></p>
    ///
    ///This API works in the node context.
    ///
    ///The information returned by this API is discardable. Refer to the "Manageability 
    ///Information Lifecycle" section in the SDK_Overview page for more information about 
    /// discardable information.
    ///<p>
    ///This API supports the following rules:
    ///</p>
    ///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::system, ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the 
    ///error condition EAPIPRIVILEGE.
    ///</p><p>
    ///The information returned by this API is discardable. Refer to the "Manageability 
    /// Information Lifecycle" section in the SDK_Overview page for more information about 
    /// discardable information.
    ///</p>
    ///</summary>
    ///
    ///<jira>BURT917476</jira>
    ///
    [XmlRoot("job-private-completed-get")]
    public partial class JobPrivateCompletedGet : NaApi<JobPrivateCompletedGetResult>
    {
        private GaldaLor.Filer.Vserver.Job.JobInfo DesiredAttributesField;
        private decimal? JobIdField;
        private string JobNodeField;
        #region properties

        /// <summary>
        /// <para>
        /// The job-info structure includes info about a job. The desired 
        /// attributes determine which job is returned and the amount of detail 
        /// to deliver.
        /// </para>
        /// Attributes: required-output.
        ///
        ///
        ///<p>Range: [..]
        ///</p>
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Vserver.Job.JobInfo DesiredAttributes
        {
            // Required output: this job-info template decides which job is returned and how much
            // of it is filled in.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        /// <summary>
        /// <para>
        /// job-id for the job.
        /// </para>
        ///
        ///
        ///<p>Range: [0..2^64-1]
        ///</p>
        /// </summary>
        [XmlElement("job-id")]
        public decimal? JobId
        {
            // Held as decimal because ids reach 2^64-1 = 18,446,744,073,709,551,615. That is above
            // long.MaxValue (9,223,372,036,854,775,807), and decimal holds it exactly.
            get { return this.JobIdField; }
            set { this.JobIdField = value; }
        }
        /// <summary>
        /// <para>
        /// Node name where job was run. This is the node name, as seen in 
        /// cluster show. It is not the node's host name. For versions prior 
        /// to 8.1, the value will be the node's hostname. For 8.1, if cluster 
        /// is not configured, the value will be node's hostname.
        /// </para>
        /// Attributes: required-input.
        ///
        ///
        /// </summary>
        [XmlElement("job-node")]
        public string JobNode
        {
            // Required input. It takes the node name shown by cluster show, not the host name,
            // except before 8.1 or on an unclustered 8.1 node, where the host name is what
            // appears.
            get { return this.JobNodeField; }
            set { this.JobNodeField = value; }
        }
        #endregion properties
    }

    [XmlRoot("results")]
    public partial class JobPrivateCompletedGetResult: ApiResult
    {
        private GaldaLor.Filer.Vserver.Job.JobInfo AttributesField;
        #region properties

        /// <summary>
        /// <para>
        /// Information that is stored for a job.
        /// </para>
        /// Attributes: optional-output.
        ///
        ///
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Vserver.Job.JobInfo Attributes
        {
            // Optional output, so it can be null after a successful call; check it before reading
            // its members.
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
        #endregion properties
    }
}
