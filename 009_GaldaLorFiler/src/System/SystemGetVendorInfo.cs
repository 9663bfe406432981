/*
 * Request serialized as system-get-vendor-info that declares no fields of its own; replies map to
 * SystemGetVendorInfoResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.System
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="system-get-vendor-info")]
    [Serializable()]
    public class SystemGetVendorInfo : GaldaLor.NaApi<GaldaLor.Filer.System.SystemGetVendorInfoResult>
    {
    }
}
