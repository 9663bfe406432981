/*
 * Opens an OLE DB connection to PostgreSQL through a provider named in the connection string, and
 * places the open OleDbConnection in Output for later activities. The stored password is decrypted
 * with TripleDES, using a key obtained from Globals; it is then combined with server, port,
 * database and username. Errors are rethrown with a fixed OLE DB prefix. The parameters and their
 * behaviour mirror the ODBC activity; only the connection string and the connection type differ.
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
using System.Data.OleDb;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [DisplayName("Connect to PostgreSQL (OLE DB)")]
    [CustomDescription("Connects to PostgreSQL using OLE DB provider")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))]
    public sealed class PostgreSQLOleDbSession : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults the port to PostgreSQL's standard 5432 through the implicit int-to-InArgument
        /// conversion.
        /// </summary>
        public PostgreSQLOleDbSession()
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
        /// Design-time string holding encrypted text; empty leaves the password field empty.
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
                    // Decryption runs only for a non-empty password, with the key taken from
                    // Globals.
                    string _decryptedPassword = string.IsNullOrEmpty(this.Password) ? "" : Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    // The provider expects host and port joined as Data Source=host:port and the
                    // database under location; with server db1 and default port this gives Data
                    // Source=db1:5432.
                    string connectionString = "Provider=PostgreSQL OLE DB Provider;"
                        + $"Data Source={serverName.Get(context)}:{Port.Get(context)};"
                        + $"location={database.Get(context)};"
                        + $"User ID={username.Get(context)};"
                        + $"password={_decryptedPassword};";

                    OleDbConnection connection = new OleDbConnection(connectionString);

                    // Opened here so downstream activities get a live connection; nothing here
                    // closes it.
                    connection.Open();
                    Output.Set(context, connection);
                }
                catch (Exception ex)
                {
                    // Carries the prefix plus the provider's message, e.g. "PostgreSQL OLE DB
                    // connection failed: …".
                    throw new Exception("PostgreSQL OLE DB connection failed: " + ex.Message);
                }
            }
        }
    }
}
