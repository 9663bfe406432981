/*
 * Builds the reallocate-measure request from a path, an interval and a log file name, all strings,
 * plus an optional run-once flag and threshold. Those two value options use the Specified pattern:
 * assigning either one sets its flag, and XmlSerializer writes the element only then. The results
 * type has no members of its own.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Reallocate {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("reallocate-measure", Namespace="", IsNullable=false)]
    public partial class ReallocateMeasure : NaApi<ReallocateMeasureResult> {
        /// <summary>
        /// The interval is a string passed through unchanged, so its format is not checked here.
        /// </summary>
        private string IntervalField;
        private string MeasureLogfileField;
        private string PathField;
        /// <summary>
        /// Unlike the three strings, which are omitted only when null, this is omitted until
        /// assigned, so RunOnce = false is sent explicitly.
        /// </summary>
        private bool? RunOnceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RunOnceSpecified;
        /// <summary>
        /// The integer threshold has no range check, and assigning it, even to null, sets
        /// ThresholdSpecified to true.
        /// </summary>
        private int? ThresholdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ThresholdSpecified;
        [global::System.Xml.Serialization.XmlElement("interval", typeof(string))]
        public string Interval
        {
            get { return IntervalField; }
            set { IntervalField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("measure-logfile", typeof(string))]
        public string MeasureLogfile
        {
            get { return MeasureLogfileField; }
            set { MeasureLogfileField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("path", typeof(string))]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("run-once")]
        public bool? RunOnce
        {
            get { return RunOnceField; }
            set { 
                RunOnceField = value; 
                RunOnceSpecified = true;
            }
        }
    
        [System.Xml.Serialization.XmlElement("threshold")]
        public int? Threshold
        {
            get { return ThresholdField; }
            set { 
                ThresholdField = value; 
                ThresholdSpecified = true;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class ReallocateMeasureResult : ApiResult {
    }
}
