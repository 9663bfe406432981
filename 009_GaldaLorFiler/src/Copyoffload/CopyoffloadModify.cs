/*
 * Request and empty result types for copyoffload-modify, which sends a single copyoffload-state
 * string; a null state leaves that element out.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Copyoffload
{
    [XmlRoot("copyoffload-modify")]
    public class CopyoffloadModify : NaApi<CopyoffloadModifyResult>
    {
        [XmlElement("copyoffload-state")]
        public String CopyoffloadState { get; set; }

    }

    [XmlRoot("results")]
    public class CopyoffloadModifyResult : ApiResult
    {
    }

}
