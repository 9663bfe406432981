namespace GaldaLor.Filer.Vserver.Job
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Retrieve aggregator job information if job is complete.</para>
    /// </summary>
    [XmlRoot("results")]
    public class JobCompletedGetResult : ApiResult
    {
        /// <summary>
        /// <para>[Required member of 'Results'; required in desired, not returned in output] Job information structure</para>
        /// </summary>
        [XmlElement("attributes")]
        public JobInfo Attributes { get; set; }
    }
}
