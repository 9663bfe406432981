/*
 * Converts the session value made by ConnectToSQL into a SqlConnection and closes it afterward. A
 * live connection is returned unchanged. A PersistenceConnectionData is turned into a newly opened
 * connection, which CloseConnection later closes.
 */
using System.Activities;
using SampleActivityLibrary.Classes;

namespace SampleActivityLibrary.Helper.Persistence
{
    public class PersistenceConnectionData
    {
        public string Server { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
    }

    public static class PersistenceCheckSQL
    {
        public static T GetSQLConnection<T>(InArgument<object> session, NativeActivityContext context) where T : Classes.SqlConnection, new()
        {
            var tt = session.Get(context);
            // Any other session value, including null, yields this new, unopened instance.
            T sqlSession = new T();
            if (tt is Classes.SqlConnection)
            {
                sqlSession = (T)session.Get(context);
            }
            else if (tt is PersistenceConnectionData)
            {
               
                PersistenceConnectionData serCon = tt as PersistenceConnectionData;
                Classes.SqlConnection sql = new Classes.SqlConnection(serCon.Server, serCon.Username, serCon.Password);
                sql.Open();
                // The object built here is a base SqlConnection, so this cast succeeds only when T
                // is SqlConnection itself.
                return (T) sql;
            }
            return sqlSession;
        }
        public static void CloseConnection<T>(object sqlsessionCon, T sqlSession) where T : Classes.SqlConnection, new()
        {
            // Only connections that GetSQLConnection opened from stored data are closed; a
            // passed-in live connection is left open.
            if (sqlsessionCon is PersistenceConnectionData)
            {
                sqlSession.Close();
            }
        }
    }
}
