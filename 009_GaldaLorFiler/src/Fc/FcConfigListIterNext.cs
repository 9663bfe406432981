using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Fc
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>FCP_ERROR</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("fc-config-list-iter-next")]
    public partial class FcConfigListIterNext : NaApi<FcConfigListIterNextResult>
    {
        private global::System.Nullable<long> MaximumField;
        private string TagField;
        #region Properties
        /// <summary>
        /// <para>The maximum number of information entries from this
        /// call. To retrieve the rest of the entries use the tag returned
        /// from this call using subsequent calls to this API. If this
        /// element is not specified, then a default value of 25 is used.
        /// Allowed values - 1 thru 256.
        /// </para>
        /// </summary>
        [XmlElement("maximum")]
        public global::System.Nullable<long> Maximum 
        { 
            get { return this.MaximumField; }
            set 
            { 
                // Allowed values are 1 through 256, and null means 25. For example, 60 entries at
                // the default take three calls: 25, 25 and 10.
                this.MaximumField = value;
            } 
        }

        /// <summary>
        /// <para>Specifies where in the list of adapter configurations
        /// we currently are in the midst of retrieving. This tag comes from the
        /// result of the <link linkend="fc-config-list-info">fc-config-list-info</link>
        /// API or the last invocation of this API. The default value for tag
        /// is an empty string.</para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag 
        { 
            get { return this.TagField; }
            set 
            { 
                // Take this from fc-config-list-info or from the previous call. The default is an
                // empty string.
                this.TagField = value;
            } 
        }
        #endregion
    }
}
