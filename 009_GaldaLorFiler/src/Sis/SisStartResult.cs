/*
 * Reply for sis-start, read from a results element; it adds no members to ApiResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Sis
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="results")]
    [Serializable()]
    public class SisStartResult : GaldaLor.ApiResult
    {
    }
}
