using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes 
{
    /// <summary>
    /// Allow to customize tree view icon pr Activity Provider
    /// </summary>
    public class ActivityTreeIcon : Attribute
    {
        /// <summary>
        /// Lacking the Attribute suffix, it is always applied by its full name.
        /// </summary>
        public ActivityTreeIcon(string resName)
        {
            this.ResourceName = resName;
        }

        public string ResourceName { get; set; }

    }
}
