/*
 * Client holds one client's name, VAT, id, username, password and URL, all fixed at construction:
 * private setters and private auto-properties mean outside code can only read them through the get
 * methods.
 */
namespace RALVIDOR.Base
{
    public class Client
    {
        string name = string.Empty;
        string vat = string.Empty;
        string id = string.Empty;


        /// <summary>
        /// Every field starts empty, so a default client's getters return empty strings, never
        /// null.
        /// </summary>
        public Client()
        {
            name = string.Empty;
            vat = string.Empty;
            id = string.Empty;
            username = string.Empty;
            password = string.Empty;
            url = string.Empty;
        }
        /// <summary>
        /// The constructor stores the arguments unchanged. It does no validation, so null arguments
        /// stay null and the matching getters return null.
        /// </summary>
        public Client(string _name, string _vat, string _id, string _username,
            string _password, string _url)
        {
            setName(_name);
            setVat(_vat);
            setId(_id);
            username = _username;
            password = _password;
            url = _url;
        }
        public string getName() { return name; }
        public string getVat() { return vat; }
        public string getId() { return id; }
        
        public string getUsername() { return username; }
        
        public string getPassword() { return password; }

        public string getUrl() { return url; }
        private void setName(string value) { name = value; }
        private void setVat(string value) { vat = value; }
        private void setId(string value) { id = value; }

        /// <summary>
        /// These three credentials are private auto-properties, not fields. They are written only
        /// by the constructors.
        /// </summary>
        string username { get; set; }
        string password { get; set; }
        string url { get; set; }
    }
}
