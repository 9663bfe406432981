/*
 * Empty results shape for job-pause; it adds nothing to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class JobPauseResult : ApiResult {
        
        public JobPauseResult() {
        }
    }
}
