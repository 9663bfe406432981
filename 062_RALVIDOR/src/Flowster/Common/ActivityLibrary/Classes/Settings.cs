using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// The Designer's user settings, kept with DataContractSerializer in
    /// ProgramData\Flowster Solutions\Flowster Studio\Designer\Settings.config;
    /// RALVIDORActivityBase.QBFilterByType reads it.
    /// </summary>
    [DataContract]
    public class Settings
    {
        [DataMember]
        public bool QBFilterByType { get; set; }

        /// <summary>The Designer keeps one HttpClient for all its REST calls instead of one per call.</summary>
        [DataMember]
        public bool UseStaticHttpConnection { get; set; }

        /// <summary>The AI assistant's configuration (JSON with encrypted tokens) the AI script generators read.</summary>
        [DataMember]
        public string AIConfiguration { get; set; }
    }
}
