namespace NorreLor {
    
    /// <summary>
    /// Retrieve localized resources from appropriate assembly
    /// </summary>
    partial class StringResources {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="StringResources"/> class. 
        /// </summary>
        public StringResources() {
        }
    }
}
