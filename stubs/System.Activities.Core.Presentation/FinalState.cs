// Stand-in of System.Activities.Core.Presentation (workflow designer templates): the final-state
// template type, named by the activity-library helpers' activity test.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Activities.Core.Presentation
{
    public sealed class FinalState
    {
    }
}
