namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Marks the volume online.This is similar to volume-online.
    /// The only difference is that this API is asynchronous. If this
    /// operation finishes within 'cli-min-timeout', the API
    /// returns the result and the job ID is set to 0. If the operation does
    /// not finish within 'cli-min-timeout', a job ID that indicates an ongoing
    /// job in the system is returned. Use the "job" APIs to monitor the
    /// progress of the request.
    /// </summary>
    [XmlRoot("volume-online-async")]
    public partial class VolumeOnlineAsync : NaApi<VolumeOnlineAsyncResult>
    {
        
        /// <summary>
        /// <para>
        /// The name of the volume to bring online.
        /// </para>
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName
        {
            // The reply can arrive before the volume is online. Check ResultJobid in the response
            // before relying on the new state.
            get { return VolumeNameField; }
            set { VolumeNameField = value; }
        }
        protected string VolumeNameField;
    }
}
