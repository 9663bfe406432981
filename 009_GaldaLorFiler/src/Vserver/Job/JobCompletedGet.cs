namespace GaldaLor.Filer.Vserver.Job
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Retrieve aggregator job information if job is complete.</para>
    /// </summary>
    [XmlRoot("job-completed-get")]
    public class JobCompletedGet : NaApi<JobCompletedGetResult>
    {
        /// <summary>
        /// <para>Specify the fields to return</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public JobInfo DesiredAttributes { get; set; }

        /// <summary>
        /// <para>[Required member of 'Input'] Job Id for which to determine
        /// if job is complete</para>
        /// </summary>
        [XmlElement("job-id")]
        public decimal? JobId { get; set; }
    }
}
