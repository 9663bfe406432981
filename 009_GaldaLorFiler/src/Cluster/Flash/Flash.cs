using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Flash
{
// flash-get-thresholds (Iter-able = False)
// Gets the threshold configuration on the specified flash-cache node.
    [XmlRoot("flash-get-thresholds")]
    public class FlashGetThresholds : NaApi<FlashGetThresholdsResult>
    {
    /// <summary>
    /// <para>Node for which to apply the threshold profile.</para>
    /// </summary>
    
        [XmlElement("node")]
        public string Node {
            // Null leaves node out of the request.
            get { return this.nodeField; }
            set { this.nodeField = value; }
        }
        private string nodeField;
    
    /// <summary>
    /// <para>Threshold profile to retrieve. If not provided, all available profiles
    /// are displayed.</para>
    /// </summary>    
        [XmlElement("profile")]
        public string Profile {
            // Null omits profile, which per the note above returns every profile.
            get { return this.profileField; }
            set { this.profileField = value; }
        }
        private string profileField;
    }
    [XmlRoot("results")]
    public class FlashGetThresholdsResult : ApiResult
    {
    /// <summary>
    /// <para>Threshold settings for each profile</para>
    /// </summary>
        [XmlArray("flash-threshold-profile")]
        [XmlArrayItem("flash-threshold-profile")]
        public FlashThresholdProfile[] FlashThresholdProfile {
            // The wrapper and the items share the name flash-threshold-profile, so the reply is
            // read as one outer element holding inner ones of the same name. A flat run of items
            // without that outer element leaves this null.
            get { return this.flashThresholdProfileField; }
            set { this.flashThresholdProfileField = value; }
        }
        private FlashThresholdProfile[] flashThresholdProfileField;
    }
}
