/*
 * Pairs an XML request named cf-hwassist-test, which carries an optional node name, with a result
 * type that reads back one hwassist-test-result string. The generic base argument ties each
 * request to the result it is parsed into.
 */
namespace GaldaLor.Filer.Cluster.Cf
{
    /// <summary>
    /// Requests remote power-cycle test on HW-assisted failover
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("cf-hwassist-test")]
    public class CfHwassistTest : GaldaLor.NaApi<CfHwassistTestResult>
    {

        private string NodeField;

        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class CfHwassistTestResult : GaldaLor.ApiResult
    {

        /// <summary>
        /// Holds the outcome text as received; it stays null when the response has no
        /// hwassist-test-result element.
        /// </summary>
        private string HwassistTestResultField;

        [global::System.Xml.Serialization.XmlElementAttribute("hwassist-test-result")]
        public string HwassistTestResult
        {
            get
            {
                return this.HwassistTestResultField;
            }
            set
            {
                this.HwassistTestResultField = value;
            }
        }
    }
}
