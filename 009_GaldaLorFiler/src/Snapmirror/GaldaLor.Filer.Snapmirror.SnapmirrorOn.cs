namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Enables SnapMirror on a filer.</para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("snapmirror-on")]
    public partial class SnapmirrorOn : GaldaLor.NaApi<GaldaLor.Filer.Snapmirror.SnapmirrorOnResult> {
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class SnapmirrorOnResult : GaldaLor.ApiResult {
    }
}
