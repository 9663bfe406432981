/*
 * Reporting result serialized through data contracts, with public fields rather than properties.
 * Every string starts empty except ErrorMessage, which starts null, and the list and dictionary
 * start empty. A freshly built result therefore serializes without null collections, and PageCount
 * reads 0 until a caller sets it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    [DataContract]
    public class ReportingDataOld
    {
        [DataMember]
        public string ErrorMessage = null;
        [DataMember]
        public int PageCount = 0;
        [DataMember]
        public List<string> lTrackingData = new List<string>();
        [DataMember]
        public Dictionary<string, string> lstParams = new Dictionary<string, string>();
        [DataMember]
        public string sApprovalStatus = string.Empty;
        [DataMember]
        public string sComments = string.Empty;
        [DataMember]
        public string sDescription = string.Empty;
        [DataMember]
        public string sFinishedAt = string.Empty;
        [DataMember]
        public string sName = string.Empty;
        [DataMember]
        public string sOverallStatus = string.Empty;
        [DataMember]
        public string sStartedAt = string.Empty;
        [DataMember]
        public string sStartedBy = string.Empty;
        [DataMember]
        public string sTaskTimestamp = string.Empty;
        [DataMember]
        public string sTrackingData = string.Empty;
    }
}
