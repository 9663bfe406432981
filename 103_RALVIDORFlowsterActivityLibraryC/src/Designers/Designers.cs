using System.Activities.Presentation;

// The activity designers named by [Designer(typeof(...))] on the Communication activities, in their
// plainest form.
namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Designers
{
    public class ConnectToFTPServerDesigner : ActivityDesigner { }

    public class CreateFolderDesigner : ActivityDesigner { }

    public class DeleteFileDesigner : ActivityDesigner { }

    public class DeleteFolderDesigner : ActivityDesigner { }

    public class DisconnectFromFTPServerDesigner : ActivityDesigner { }

    public class DownloadFileDesigner : ActivityDesigner { }

    public class ListFilesFoldersDesigner : ActivityDesigner { }

    public class NSLookupDesigner : ActivityDesigner { }

    public class PingMachineDesigner : ActivityDesigner { }

    public class RenameDesigner : ActivityDesigner { }

    public class ResumeFileUploadDesigner : ActivityDesigner { }

    public class SyncronizeFoldersDesigner : ActivityDesigner { }

    public class TelnetDesigner : ActivityDesigner { }

    public class UploadFileDesigner : ActivityDesigner { }

    public class htmlComposerDesigner : ActivityDesigner { }

    public class httpDesigner : ActivityDesigner { }

    public class TriggerWebserviceDesigner : ActivityDesigner { }
}
