/*
 * Maps the ems-config-get call: the request sends an EmsConfigInfo as desired-attributes, and the
 * reply's attributes element is read back into another EmsConfigInfo, which is the type NaApi
 * binds as this call's result.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// Gets the EMS configuration.
    /// </summary>
    [XmlRoot("ems-config-get")]
    public partial class EmsConfigGet : NaApi<EmsConfigGetResult> {
        private EmsConfigInfo DesiredAttributesField;
        /// <summary>
        /// The fields to return.
        /// </summary>
        [XmlElement("desired-attributes")]
        public EmsConfigInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class EmsConfigGetResult : ApiResult
    {
        private EmsConfigInfo AttributesField;
        /// <summary>
        /// There is no Specified flag here; if the reply lacks an attributes element, this property
        /// is left null.
        /// </summary>
        [XmlElement("attributes")]
        public EmsConfigInfo Attributes {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
