namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.ParameterEditors
{
    public enum ValidationLevel
    {

        /// <summary>
        /// Valid
        /// </summary>
        Valid,


        /// <summary>
        /// Warning
        /// </summary>
        Warning,


        /// <summary>
        /// Error
        /// </summary>
        Error
    }
}
