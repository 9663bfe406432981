// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository (only ZipFolder, UnZipFile and writeFile have theirs, in
// Designers/*.xaml): each is the plain activity designer (the WPF Designer shows the activity's
// properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers
{
    public class GetFileContentStringDesigner : ActivityDesigner
    {
    }

    public class GetOldestYoungestFilePathDesigner : ActivityDesigner
    {
    }

    public class ImportFromStreamDesigner : ActivityDesigner
    {
    }

    public class MonitorFileDesigner : ActivityDesigner
    {
    }

    public class MonitorFolderDesigner : ActivityDesigner
    {
    }

    public class MoveFileDesigner : ActivityDesigner
    {
    }

    public class PGPDecryptFileDesigner : ActivityDesigner
    {
    }

    public class PrintFileDesigner : ActivityDesigner
    {
    }

    public class copyFileDesigner : ActivityDesigner
    {
    }

    public class fileSearchDesigner : ActivityDesigner
    {
    }

    public class folderSearchDesigner : ActivityDesigner
    {
    }

    public class appendLineDesigner : ActivityDesigner
    {
    }

    public class deleteLineDesigner : ActivityDesigner
    {
    }

    public class findTextDesigner : ActivityDesigner
    {
    }

    public class folderDeleteDesigner : ActivityDesigner
    {
    }

    public class folderMoveDesigner : ActivityDesigner
    {
    }

    public class folderRenameDesigner : ActivityDesigner
    {
    }

    public class folderSetRightsDesigner : ActivityDesigner
    {
    }

    public class getFileContentDesigner : ActivityDesigner
    {
    }

    public class getLinesDesigner : ActivityDesigner
    {
    }

    public class insertLineDesigner : ActivityDesigner
    {
    }

    public class removeFileDesigner : ActivityDesigner
    {
    }

    public class searchAndReplaceDesigner : ActivityDesigner
    {
    }
}
