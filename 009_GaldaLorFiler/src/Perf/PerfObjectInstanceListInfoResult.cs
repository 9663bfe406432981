/*
 * Receives the results element of a perf-object-instance-list-info call and exposes the object
 * instances as an array.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Perf
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class PerfObjectInstanceListInfoResult : ApiResult
    {
        /// <summary>
        /// Filled from the instances wrapper, one entry per instance-info child; stays null when
        /// the reply lacks that wrapper.
        /// </summary>
        private InstanceInfo[] InstancesField;
        #region Properties
        /// <summary>
        /// <para>collected object instances</para>
        /// </summary>
        [XmlArray("instances")]
        [XmlArrayItem("instance-info")]
        public InstanceInfo[] Instances 
        { 
            get { return this.InstancesField; }
            set 
            { 
                this.InstancesField = value;
            } 
        }
        #endregion
    }
}
