/*
 * Plain property classes hold the settings for several kinds of connection, with no behaviour of
 * their own. Each connection class derives from BaseConnect, so every one also carries DataType
 * plus column and row separators alongside its own fields.
 */
namespace Web.Controllers
{
    public class BaseConnect
    {
        /// <summary>
        /// Stored as a bare int; no allowed values are defined here.
        /// </summary>
        public int DataType { set; get; }
        public string ColumnSeparator { set; get; }
        public string RowSeparator { set; get; }
    }
    public class ConnectSQL : BaseConnect
    {
        public string ConnectionString { set; get; }
        public string Command { set; get; }
        public string MongoDbFields { get; set; }
    }

    public class ConnectPS : BaseConnect
    {
        public string Username { set; get; }
        public string Password { set; get; }
        public string Machine { set; get; }
        public string Script { set; get; }
    }
    public class ConnectPython : BaseConnect
    {
        public string Script { set; get; }
    }
    public class ConnectWMI : BaseConnect
    {
        public string Username { set; get; }
        public string Password { set; get; }
        public string Machine { set; get; }
        public string Script { set; get; }
    }
    public class ConnectSSH : BaseConnect
    {
        public string Username { set; get; }
        public string Password { set; get; }
        public string Machine { set; get; }
        public string Script { set; get; }
        /// <summary>
        /// Kept in addition to the inherited ColumnSeparator and RowSeparator, so SSH options carry
        /// three separator values.
        /// </summary>
        public string Separator { set; get; }
        public string Certificate { set; get; }
        public string Passphrase { set; get; }

    }
}
