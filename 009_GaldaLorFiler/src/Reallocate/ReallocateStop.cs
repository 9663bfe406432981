/*
 * Request for reallocate-stop with one path parameter. Its results type adds nothing beyond
 * ApiResult, so only the base outcome reaches callers.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Reallocate
{
    [XmlRoot("reallocate-stop", Namespace = "")]
    public partial class ReallocateStop : NaApi<ReallocateStopResult>
    {
        private string PathField;
        [XmlElement("path", Namespace = "")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class ReallocateStopResult : ApiResult
    {
    }
}
