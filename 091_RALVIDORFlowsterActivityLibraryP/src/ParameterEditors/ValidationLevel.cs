/*
 * Defines three validation severities: valid, warning and error, numbered 0 to 2.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.PythonScript.ParameterEditors
{
    public enum ValidationLevel
    {
        Valid,
        Warning,
        Error
    }
}
