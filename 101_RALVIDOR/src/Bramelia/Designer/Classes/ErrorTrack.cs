/*
 * Plain data holder pairing an error type label with its message text; neither property validates
 * or defaults its value.
 */
namespace RALVIDOR.Flowster.Designer.Classes
{
    public class ErrorTrack
    {
        #region Properties

        private string _errorType;
        private string _message;

        public string Message { get { return _message; } set { _message = value; } }
        public string ErrorType { get { return _errorType; } set { _errorType = value; } }
        #endregion
    }
}
