using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Vscan
{
/// <summary>
/// Resets the Vscan configuration to empty state.
/// This API removes all defined scanner pools.
/// </summary>
[XmlRoot("vscan-reset")]
public class VscanReset : GaldaLor.NaApi<VscanResetResult>
{

}

}
