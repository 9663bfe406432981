// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers
{
    public class MSSQLAddUserAccessToDBDesigner : ActivityDesigner
    {
    }

    public class MSSQLBackupDBDesigner : ActivityDesigner
    {
    }

    public class MSSQLDisconnectDesigner : ActivityDesigner
    {
    }

    public class MSSQLQueryDeleteDesigner : ActivityDesigner
    {
    }

    public class MSSQLQueryDesigner : ActivityDesigner
    {
    }

    public class MSSQLQueryInsertDesigner : ActivityDesigner
    {
    }

    public class MSSQLRemoveUserAccessToDBDesigner : ActivityDesigner
    {
    }

    public class MSSQLRestoreDBDesigner : ActivityDesigner
    {
    }

    public class MSSQLSelectDesigner : ActivityDesigner
    {
    }

    public class MSSQLSessionDesigner : ActivityDesigner
    {
    }

    public class MySQLAddUserAccessToDBDesigner : ActivityDesigner
    {
    }

    public class MySQLBackupDBDesigner : ActivityDesigner
    {
    }

    public class MySQLDisconnectDesigner : ActivityDesigner
    {
    }

    public class MySQLExportFromDBDesigner : ActivityDesigner
    {
    }

    public class MySQLImportIntoDBDesigner : ActivityDesigner
    {
    }

    public class MySQLQueryDeleteDesigner : ActivityDesigner
    {
    }

    public class MySQLQueryDesigner : ActivityDesigner
    {
    }

    public class MySQLQueryInsertDesigner : ActivityDesigner
    {
    }

    public class MySQLRemoveUserAccessToDBDesigner : ActivityDesigner
    {
    }

    public class MySQLRestoreDBDesigner : ActivityDesigner
    {
    }

    public class MySQLSelectDesigner : ActivityDesigner
    {
    }

    public class MySQLSessionDesigner : ActivityDesigner
    {
    }

    public class PostgresDesigner : ActivityDesigner
    {
    }
}
