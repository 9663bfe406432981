using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes {
    /// <summary>
    /// Marks an activity as a new implementation
    /// </summary>
    public class NewImplementationAttribute : Attribute {
        public bool IsNewImplementation { get; set; }
        /// <summary>
        /// Applying it with false still attaches it; readers must check IsNewImplementation, not
        /// just presence.
        /// </summary>
        public NewImplementationAttribute(bool isNewImplementation) {
            IsNewImplementation = isNewImplementation;
        }
    }
}
