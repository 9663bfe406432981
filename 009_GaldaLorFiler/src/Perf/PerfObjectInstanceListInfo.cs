using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Perf
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Returns the performance object instances list</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>PERMISSION_DENIED</li>
    /// <li>ERRORS.PERF_API_INVALID_OBJECT_ERROR</li>
    /// <li>ERRORS.PERF_API_PERM_ERROR</li>
    /// <li>ERRORS.PERF_API_GENERAL_ERROR</li>
    /// <li>ERRORS.PERF_API_GENERAL_ZAPI_OP_ERROR</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("perf-object-instance-list-info")]
    public partial class PerfObjectInstanceListInfo : NaApi<PerfObjectInstanceListInfoResult>
    {
        private string ObjectnameField;
        #region Properties
        /// <summary>
        /// <para>Name of the object to collect instance.
        /// </para>
        /// </summary>
        [XmlElement("objectname")]
        public string Objectname 
        { 
            get { return this.ObjectnameField; }
            set 
            { 
                // The object name is sent unchecked. An unknown name is reported by the call, not
                // caught here.
                this.ObjectnameField = value;
            } 
        }
        #endregion
    }
}
