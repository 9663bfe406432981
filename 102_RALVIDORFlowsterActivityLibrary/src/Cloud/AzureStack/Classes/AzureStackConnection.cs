/*
 * Holds the settings of one Azure Stack target as plain read-write string properties with no
 * validation. ConnectToAzureStack fills one and emits it as an object, and AdJoinDomain casts its
 * session input back to this type and reads the values into its template and remote-session
 * credentials.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes
{
    public class AzureStackConnection
    {
        private string _username;
        private string _password;
        private string _location;
        private string _resourcesGroupName;
        private string _vmName;
        private string _ipAddress;

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }
        /// <summary>
        /// Holds the already decrypted password as a plain string; AdJoinDomain uses it both as a
        /// template value and to build the remote PSCredential.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }
        public string ResourcesGroupName
        {
            get
            {
                return _resourcesGroupName;
            }
            set
            {
                _resourcesGroupName = value;
            }
        }
        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }
        public string VmName
        {
            get
            {
                return _vmName;
            }
            set
            {
                _vmName = value;
            }
        }
        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }
    }
}
