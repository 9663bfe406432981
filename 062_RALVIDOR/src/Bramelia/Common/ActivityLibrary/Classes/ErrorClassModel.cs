namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// Model with to save parameter for a given retry state
    /// </summary>
    public class ErrorClassModel
    { 
        public string Statuscode { get; set; }
        public string Summarry { get; set; }
        public string Details { get; set; }
        public string Path { get; set; }
        public string Pattern { get; set; }

        public ErrorClassModel() {
            // Pattern defaults to a single backslash. The other properties start null.
            Pattern = @"\";
        }
    }
}
