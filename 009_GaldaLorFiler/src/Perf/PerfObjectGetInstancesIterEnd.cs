namespace GaldaLor.Filer.Perf
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///When called, this will end the iterator context.
    ///<para>
    ///Errno	Description
    ///8003	The encountered iterator tag is not definedor no longer valid.
    ///8015	Iteration was not ended by the client and has expired.
    ///</para>
    ///</summary>
    
    [XmlRoot("perf-object-get-instances-iter-end")]
    public partial class PerfObjectGetInstancesIterEnd: NaApi<PerfObjectGetInstancesIterEndResult>
    {
        private string TagField;
        /// <summary>
        ///When set to the tag string that was returned by an iter-start, this will terminate all instances captured for this iterator.
        ///</summary>
        
        [XmlElement("tag")]
        public string Tag
        {
            // Pass the exact Tag returned in PerfObjectGetInstancesIterStartResult. Ending
            // releases the captured instances even if none were fetched.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
