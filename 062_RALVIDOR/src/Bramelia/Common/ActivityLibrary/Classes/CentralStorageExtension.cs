using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// Object to save parameter for an extension to organize the Workflows
    /// </summary>
    public class CentralStorageExtension
    { 
        /// <summary>
        /// Plain storage with no validation or change notification. Both fields stay null until a
        /// caller sets them, and nothing here writes them anywhere.
        /// </summary>
        private string _path; //Safe the seleted Path until package get installed - can not write in a new folder before that
        private string _wfExtension; //Safe the wf Extension until package get installed - can not write in a new folder before that

        /// <summary>
        /// Path to safe the selected central storage path until the extension is installed
        /// </summary>
        public string Path { get { return _path; } set { _path = value; } }

        /// <summary>
        /// extension to safe the selected central storage extension until the extension is installed
        /// </summary>
        public string WfExtension { get { return _wfExtension; } set { _wfExtension = value; } }
    }
}
