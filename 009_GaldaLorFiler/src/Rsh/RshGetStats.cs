/*
 * Maps a parameterless statistics request and its reply: four counters as nullable longs and a
 * list of RshSessionInfo entries. Nothing here relates the counters to each other or to the list
 * length. A caller comparing, say, CurrentActiveSessions with RshSessions.Length must handle
 * either being null.
 */
namespace GaldaLor.Filer.Rsh {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// With no members it serializes as an empty rsh-get-stats element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("rsh-get-stats")]
    public class RshGetStats : NaApi<RshGetStatsResult> {
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class RshGetStatsResult : ApiResult {
        
        /// <summary>
        /// Nullable, so a counter the reply omits reads as null rather than zero.
        /// </summary>
        private long? activeHighSessionsField;
        
        private long? currentActiveSessionsField;
        
        private long? maxAvailableSessionsField;
        
        /// <summary>
        /// Read from an rsh-sessions wrapper of rsh-session-info items; null when the wrapper is
        /// absent.
        /// </summary>
        private RshSessionInfo[] rshSessionsField;

        /// <summary>
        /// A long like the other counters, so totals up to long.MaxValue fit without overflow.
        /// </summary>
        private long? sessionInvocationsField;

        [System.Xml.Serialization.XmlElementAttribute("active-high-sessions")]
        public long? ActiveHighSessions {
            get {
                return this.activeHighSessionsField;
            }
            set {
                this.activeHighSessionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("current-active-sessions")]
        public long? CurrentActiveSessions {
            get {
                return this.currentActiveSessionsField;
            }
            set {
                this.currentActiveSessionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-available-sessions")]
        public long? MaxAvailableSessions {
            get {
                return this.maxAvailableSessionsField;
            }
            set {
                this.maxAvailableSessionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("rsh-sessions")]
        [System.Xml.Serialization.XmlArrayItemAttribute("rsh-session-info")]
        public RshSessionInfo[] RshSessions {
            get {
                return this.rshSessionsField;
            }
            set {
                this.rshSessionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("session-invocations")]
        public long? SessionInvocations {
            get {
                return this.sessionInvocationsField;
            }
            set {
                this.sessionInvocationsField = value;
            }
        }
    }
}
