/*
 * Request for sis-stop with a path and an optional all-operations switch. The switch follows the
 * Specified pattern, so it appears in the request only after its setter runs; the results type is
 * empty.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Sis
{
    [XmlRoot("sis-stop", Namespace = "")]
    public partial class SisStop : NaApi<SisStopResult>
    {
        private bool? AllOperationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllOperationsSpecified;
        private string PathField;
        [XmlElement("all-operations", Namespace = "")]
        public bool? AllOperations
        {
            get { return AllOperationsField; }
            set
            {
                AllOperationsField = value;
                // Any assignment, even null, turns on emission of all-operations.
                AllOperationsSpecified = true;
            }
        }
        [XmlElement("path", Namespace = "")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class SisStopResult : ApiResult
    {
    }
}
