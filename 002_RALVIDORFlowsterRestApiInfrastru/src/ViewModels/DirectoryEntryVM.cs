namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Flowster directory ViewModel to avoid external .NET dependencies
    /// </summary>
    public class DirectoryEntryVM
    {
        public string Path { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Filter { get; set; }
        /// <summary>
        /// If the request leaves UseSSL out, it binds as false, the bool default.
        /// </summary>
        public bool UseSSL { get; set; }
    }
}
