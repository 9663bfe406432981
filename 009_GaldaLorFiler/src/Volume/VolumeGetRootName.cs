namespace GaldaLor.Filer.Volume
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets the name of the root volume.
    /// </summary>
    [XmlRoot("volume-get-root-name")]
    public class VolumeGetRootName : GaldaLor.NaApi<GaldaLor.Filer.Volume.VolumeGetRootNameResult>
    {
    }
}
