namespace RALVIDOR.Flowster.ActivityLibrary.psv7.ParameterEditors
{
    /// <summary>The AI script generator's verdict on a script: its level and the messages found.</summary>
    public class ValidationResult
    {
        public ValidationLevel Level { get; set; }
        public string Message { get; set; }
    }

    /// <summary>Whether the brackets of a script match, and where the first one that doesn't is.</summary>
    public class BracketValidationResult
    {
        public bool IsValid { get; set; }
        public string Message { get; set; }
    }
}
