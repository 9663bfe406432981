namespace RALVIDOR.Flowster.Administrator.Properties
{
    /// <summary>
    /// The Administrator's string resources (Resources.resx, embedded as
    /// RALVIDOR.Flowster.Administrator.Properties.Resources.resources).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RALVIDOR.Flowster.Administrator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// XAML of a new, empty workflow; {0} is the workflow name (its class name).
        /// </summary>
        internal static string WorkflowTemplate
        {
            get
            {
                return ResourceManager.GetString("WorkflowTemplate");
            }
        }
    }
}
