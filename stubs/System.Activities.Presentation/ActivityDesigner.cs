// Stand-in of the workflow designer library (System.Activities.Presentation): the activity designer
// base class, so that activity libraries whose designers derive from it load under Mono. WPF views
// don't run here: no designer is ever shown.
namespace System.Activities.Presentation
{
    public class ActivityDesigner
    {
    }
}

namespace System.Activities.Presentation
{
    /// <summary>A toolbox template that creates a configured activity (the activity-library helpers test for it).</summary>
    public interface IActivityTemplateFactory
    {
        Activity Create(System.Windows.DependencyObject target);
    }
}
