using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// Represents the data that is send by the snippet
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Name of the snippet that sends the data
        /// </summary>
        public string SnippetSender { get; set; }
        /// <summary>
        /// Title of the snippet that sends the data
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Details of the snippet that sends the data
        /// </summary>
        public string Detail { get; set; }
        /// <summary>
        /// Timestamp of the snippet that sends the data
        /// </summary>
        public DateTime Timestamp { get; set; }
    }
}
