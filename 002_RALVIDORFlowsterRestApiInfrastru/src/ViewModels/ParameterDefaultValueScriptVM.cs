/*
 * Settings for a parameter default-value script. They include the script text, credentials, target
 * machine, connection string, and a certificate or certificate variable with a passphrase. Output
 * format and separator strings follow, plus enums for the control type and script type.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ParameterDefaultValueScriptVM
    {
        public string Script { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string ConnectionString { get; set; }
        public string Certificate { get; set; }
        public string CertificateVariable { get; set; }
        public string Format { get; set; }
        public string Separator { get; set; }
        public string Passphrase { get; set; }
        public ParameterControlType ControlType { get; set; }
        public ParameterDefaultValueScriptType ScriptType { get; set; }
    }
}
