using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities;
using System.Data.Common;
using System.Data.SqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes
{
    /// <summary>
    /// Holds the impersonation started by the most recent logon. CloseConnection stops it and sets
    /// the field back to null. The field is static, so every activity in the process shares this
    /// one slot.
    /// </summary>
    internal static class PersistanceSQLUtils
    {
        private static Impersonation _impersonation;

        /// <summary>
        /// Resolves the session argument into a connection of type T. A
        /// SQLConnectionImpers&lt;T&gt; gives back its stored connection as is. A
        /// PersistanceSQLConnection gives a new connection opened from its string. A T is returned
        /// as is. Any other value, including null, gives a new T that has no connection string and
        /// is not open.
        /// </summary>
        public static T GetSQLConnection<T>(InArgument<object> session, NativeActivityContext context)
            where T : DbConnection, new()
        {
            //Try to extract some information back from the session, it it exists
            object v = session.Get(context);
            T con = new T();
            //When user does not implement the wizards and needs to use the previous versions of the SQL Connection Activity
            if (v is SQLConnectionImpers<T>)
            {
                var temp = (SQLConnectionImpers<T>)session.Get(context);
                con = temp.SQLCon;

                if (!string.IsNullOrWhiteSpace(temp.User))
                {
                    impersonationStart(temp.User, Decrypt.TripleDES(temp.Password, Globals.GetString(Globals.lsb)));
                }
            }
            else if (v is PersistanceSQLConnection)
            {
                PersistanceSQLConnection sqlConn = v as PersistanceSQLConnection;
                string connstring = sqlConn.ConnectionString;
                con = new T();
                con.ConnectionString = connstring;
                // The connection is opened here, before the impersonation below starts.
                con.Open();
                if (!string.IsNullOrWhiteSpace(sqlConn.User))
                {
                    impersonationStart(sqlConn.User, Decrypt.TripleDES(sqlConn.Password, Globals.GetString(Globals.lsb)));
                }
            }
            else
            {
                if (v is T)
                    con = (T)session.Get(context);
            }
            return con;
        }

        public static Impersonation Impersonation
        { get { return _impersonation; } }

        /// <summary>
        /// Returns true only when the logon succeeds, and stops the impersonation straight away. A
        /// logon that fails without throwing gives false.
        /// </summary>
        public static bool TestImpersonation(string username, string password)
        {
            try
            {
                if (impersonationStart(username, password) && _impersonation != null)
                {
                    _impersonation.stop();
                    return true;
                }
            }
            catch
            {
                throw new Exception("Invalid credentials");
            }


            return false;
        }

        /// <summary>
        /// The username must have the form DOMAIN\name, e.g. "CORP\svc" gives dom "CORP" and user
        /// "svc". With no backslash, IndexOf returns -1, Substring(0, -1) throws, and the method
        /// returns false.
        /// </summary>
        private static bool impersonationStart(string username, string password)
        {
            try
            {
                string user = username.Substring(username.IndexOf(@"\") + 1, username.Length - username.IndexOf(@"\") - 1);
                string dom = username.Substring(0, username.IndexOf(@"\"));

                string lt = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
                string lp = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();
                // The field is replaced before logon, so it holds the new instance even when start
                // returns false.
                _impersonation = new Impersonation();
                // Logon type and provider are fixed to LocalInteractive and Default. The round
                // trip through the enum name yields their integer values.
                int lgt = (int)Enum.Parse(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonTypeEditor.ADLogonType), lt);
                int lgp = (int)Enum.Parse(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonProviderEditor.ADLogonProvider), lp);
                return _impersonation.start(user, dom, password, lgt, lgp, _impersonation.accessToken);
            }
            catch
            { return false; }
        }

        /// <summary>
        /// With no user or no encrypted password, the test opens the connection under the current
        /// identity. Otherwise it decrypts the password and opens the connection under
        /// impersonation. Any exception gives false.
        /// </summary>
        public static bool TestConnection(string user, string encryptedPassword, string connString)
        {
            try
            {
                if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(encryptedPassword))
                {
                    SqlConnection sqlCon = new SqlConnection() { ConnectionString = connString };
                    sqlCon.Open();
                    sqlCon.Close();
                    return true;
                }
                else
                {
                    // create impersonated context from the windows identity
                    if (impersonationStart(user, Decrypt.TripleDES(encryptedPassword, Globals.GetString(Globals.lsb))) && _impersonation != null)
                    {
                        SqlConnection sqlCon = new SqlConnection() { ConnectionString = connString };
                        sqlCon.Open();
                        sqlCon.Close();

                        _impersonation.stop();
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// If the Session for connecting indicates a persistance connection then close it. This mean that on enter
        /// a new connection will be created. It the Session Object is a SqlConnection then just leave it alone... 
        ///! This Soltion poses a problem in that we cannot have two activities in the same Thread operating on a 
        ///! session... this is because the first one closes the Open connection while the second one is still using it 
        /// </summary>
        /// <param name="sqlsessionCon"></param>
        /// <param name="sqlSession"></param>
        public static void CloseConnection<T>(object sqlsessionCon, T sqlSession) where T : DbConnection, new()
        {
            try
            {
                if (sqlsessionCon is PersistanceSQLConnection && sqlSession != null)
                {
                    if (sqlSession.State == System.Data.ConnectionState.Open)
                    {
                        sqlSession.Close();
                    }
                }
            }
            catch
            {
            }

            // Runs even when closing the connection failed, so the static impersonation is cleared
            // on every call.
            try
            {
                if (_impersonation != null)
                {
                    _impersonation.stop();
                    _impersonation = null;
                }
            }
            catch
            {
                _impersonation = null;
            }
        }
    }

    /// <summary>
    /// This class is public but it should be internal. However it is required by the Connection Wizards, so we make it public. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SQLConnectionImpers<T>
    {
        public T SQLCon
        { get; set; }

        public string User
        { get; set; }

        /// <summary>
        /// Kept encrypted. GetSQLConnection decrypts it only when a logon is needed.
        /// </summary>
        public string Password
        { get; set; }
    }
}
