/*
 * Preselection settings: a PreselectionType, an id and a default value. These are followed by
 * groups of string fields prefixed PS, DB, AD, WMI, SSH, JS and Py. Each group holds the script or
 * command, machine, credentials, attribute or filter that the prefix covers.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class PreselectionVM
    {
        public PreselectionType Type { get; set; }

        public int Id { get; set; }

        public string DefaultValue { get; set; }
        
        public string PSUsername { get; set; }

        public string PSPassword { get; set; }

        public string PSMachine { get; set; }

        public string PSText { get; set; }

        public string DBConnection { get; set; }

        public string DBCommand { get; set; }

        public string ADLdap { get; set; }

        public string ADAttribute { get; set; }

        public string ADFilter { get; set; }

        public string WMIScript { get; set; }

        public string WMIUser { get; set; }

        public string WMIPassword { get; set; }

        public string WMIMachine { get; set; }

        public string SSHMachine { get; set; }

        public string SSHUsername { get; set; }

        public string SSHPassword { get; set; }

        public string SSHScript { get; set; }

        public string SSHCertificate { get; set; }

        /// <summary>
        /// SSHInteractivity is held as a string, not as a bool.
        /// </summary>
        public string SSHInteractivity { get; set; }

        public string JSScript { get; set; }

        public string PyScript { get; set; }
    }
}
