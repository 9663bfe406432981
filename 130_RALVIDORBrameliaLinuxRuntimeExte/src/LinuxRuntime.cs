namespace RALVIDOR.Flowster.LinuxRuntimeExtension
{
    /// <summary>
    /// LinuxRuntime class that stores configuration for Linux runtime extension.
    /// </summary>
    public class LinuxRuntime
    {
        /// <summary>
        /// The _isLinuxRuntime
        /// </summary>
        private bool _isLinuxRuntime;

        /// <summary>
        /// The _endPoint
        /// </summary>
        private string _endPoint;

        /// <summary>
        /// Gets or sets the end point.
        /// </summary>
        /// <value>
        /// The end point.
        /// </value>
        public string EndPoint
        {
            get { return _endPoint; }
            // Stores the value without validation, so null, empty or malformed addresses are kept
            // as given; the value stays null until set.
            set { _endPoint = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is linux runtime.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is linux runtime; otherwise, <c>false</c>.
        /// </value>
        public bool IsLinuxRuntime
        {
            get { return _isLinuxRuntime; }
            // Defaults to false, and setting it never checks that EndPoint has been set.
            set { _isLinuxRuntime = value; }
        }
    }
}
