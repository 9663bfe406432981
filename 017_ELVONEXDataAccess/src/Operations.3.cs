/*
 * Clears the IsMaster flag on every user row in a caller-chosen main database. It builds a SQL
 * Server connection string from server, instance, database and credentials, gives it to the
 * context, then loads all users, sets each flag to false and saves once.
 */
using System.Reflection;
using ELVONEX.Logging;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        public static void DatabaseUpdate_Main(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string strFile = string.Format("{0}.{1}", method.DeclaringType, method.Name);


            using (var mainContext = new InstallerFlowsterMainContext())
            {
                string connString = string.Empty;

                // An instance of "0" means the default instance, so Data Source is only the server
                // name, e.g. "srv" rather than "srv\0".
                if (mainInstance == "0")
                    mainInstance = string.Empty;

                // Only the exact lowercase "windows" selects integrated security; any other value
                // uses the given user and password.
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connString = string.Format(@"Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                    }
                    else
                    {
                        connString = string.Format(@"Data Source={0}\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connString = string.Format(@"Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        connString = string.Format(@"Data Source={0}\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }

                // Set before the users are enumerated so the query runs against the database built
                // above.
                mainContext.connectionString = connString;

                foreach (var user in mainContext.User)
                {
                    user.IsMaster = false;
                }

                // One call writes all flag changes together.
                mainContext.SaveChanges();
            }
        }
    }
}
