/*
 * Reply of fpolicy-get-secondary-servers-info, holding the secondary-servers list as an array of
 * SecondaryServerInfo read from the results element.
 */
using GaldaLor.Filer.Fpolicy;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fpolicy
{
    [XmlRoot("results")]
    public partial class FpolicyGetSecondaryServersInfoResult : ApiResult
    {
        /// <summary>
        /// Null when no secondary-servers wrapper arrives; one entry per secondary-server-info
        /// child, in reply order.
        /// </summary>
        private SecondaryServerInfo[] SecondaryServersField;
        /// <summary>
        /// <para>Contains the secondary server information.</para>
        /// </summary>
        [XmlArray("secondary-servers")]
        [XmlArrayItem("secondary-server-info")]
        public SecondaryServerInfo[] SecondaryServers
        {
            get
            {
                return SecondaryServersField;
            }
            set
            {
                SecondaryServersField = value;
            }
        }
    }
}
