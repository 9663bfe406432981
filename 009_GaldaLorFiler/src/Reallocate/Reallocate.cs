/*
 * Defines the reallocate-set-schedule request, which sends a path and a schedule as two text
 * elements, and its reply class, which adds no members to GaldaLor.ApiResult.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Reallocate {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("reallocate-set-schedule")]
    public partial class ReallocateSetSchedule : GaldaLor.NaApi<ReallocateSetScheduleResult> {
        
        private string PathField;
        
        /// <summary>
        /// Stored and sent exactly as assigned; nothing in this class parses or checks the schedule
        /// text.
        /// </summary>
        private string ScheduleField;

        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("schedule")]
        public string Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ReallocateSetScheduleResult : GaldaLor.ApiResult {
    }
}

#pragma warning restore 1591
