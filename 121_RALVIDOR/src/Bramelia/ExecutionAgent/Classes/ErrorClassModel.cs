/*
 * Error details logged by Communication.ProcessRequest for 400 and 404 replies; Pattern defaults
 * to a single backslash, the separator ProcessRequest splits on.
 */
namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public class ErrorClassModel
    {
        public string Statuscode { get; set; }
        public string Summarry { get; set; }
        public string Details { get; set; }
        public string Path { get; set; }
        public string Pattern { get; set; }

        public ErrorClassModel()
        {
            this.Pattern = @"\";
        }
    }
}
