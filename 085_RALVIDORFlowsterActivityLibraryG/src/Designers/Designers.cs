using System.Activities.Presentation;

// The activity designers named by [Designer(typeof(...))] on the Git activities, in their plainest form.
namespace RALVIDOR.Flowster.ActivityLibrary.Git.Designers
{
    public class GitAddDesigner : ActivityDesigner { }

    public class GitCloneDesigner : ActivityDesigner { }

    public class GitCommitDesigner : ActivityDesigner { }

    public class GitPullDesigner : ActivityDesigner { }

    public class GitPushDesigner : ActivityDesigner { }

    public class GitStatusDesigner : ActivityDesigner { }
}
