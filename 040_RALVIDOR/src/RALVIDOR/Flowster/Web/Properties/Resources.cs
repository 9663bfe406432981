namespace RALVIDOR.Flowster.Web.Properties
{
    /// <summary>
    /// The portal's string resources (Resources.resx, embedded as
    /// RALVIDOR.Flowster.Web.Properties.Resources.resources).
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
                    resourceMan = new global::System.Resources.ResourceManager("RALVIDOR.Flowster.Web.Properties.Resources", typeof(Resources).Assembly);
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
