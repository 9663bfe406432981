/*
 * Opens an ODBC connection to PostgreSQL and places the open OdbcConnection in Output for later
 * database activities to use. The stored password is decrypted with TripleDES, using a key
 * obtained from Globals, before it goes into a driver connection string together with server,
 * port, database and username. Any failure is rethrown as a new exception whose text starts with a
 * fixed ODBC prefix.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [DisplayName("Connect to PostgreSQL (ODBC)")]
    [CustomDescription("Connects to PostgreSQL using ODBC driver")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))]
    public sealed class PostgreSQLOdbcSession : RALVIDORActivityBase
    {
        /// <summary>
        /// 5432 is PostgreSQL's standard port; the int converts implicitly to a literal
        /// InArgument&lt;int&gt;.
        /// </summary>
        public PostgreSQLOdbcSession()
        {
            this.Port = 5432;
        }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName(@"Server Name")]
        public InArgument<string> serverName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName(@"Port")]
        public InArgument<int> Port { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName(@"Database")]
        public InArgument<string> database { get; set; }

        [Category("Parameters")]
        [DisplayName(@"Username")]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// A plain string holding encrypted text rather than an argument, so it is fixed at design
        /// time; empty means no password.
        /// </summary>
        [Category("Parameters")]
        [DisplayName(@"Password")]
        public string Password { get; set; }

        [Category("Read-Only Output")]
        [DisplayName(@"Connection")]
        public OutArgument<object> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Decrypts only when a password is set; an empty one goes into Pwd as empty
                    // text.
                    string _decryptedPassword = string.IsNullOrEmpty(this.Password) ? "" : Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    // PostgreSQL ODBC connection string format
                    string connectionString = $"Driver={{PostgreSQL ODBC Driver(UNICODE)}};Server={serverName.Get(context)};Port={Port.Get(context)};Database={database.Get(context)};Uid={username.Get(context)};Pwd={_decryptedPassword};";

                    // All values are inserted into the connection string as given, e.g.
                    // Server=db1;Port=5432;Database=sales;Uid=app; an unset username leaves Uid
                    // empty.
                    OdbcConnection connection = new OdbcConnection(connectionString);

                    // Opening before setting Output means consumers always receive a live
                    // connection; nothing here closes it.
                    connection.Open();
                    Output.Set(context, connection);
                }
                catch (Exception ex)
                {
                    // The new exception carries the prefix plus the driver's message, e.g.
                    // "PostgreSQL ODBC connection failed: …".
                    throw new Exception("PostgreSQL ODBC connection failed: " + ex.Message);
                }
            }
        }
    }
}
