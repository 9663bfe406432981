/*
 * Base for server endpoints that send a request object as XML over HTTP or HTTPS and turn the
 * reply into a typed object. A subclass fixes the URI path and default port in its constructor.
 * The properties then adjust the address, port, protocol and credentials, which getURI and
 * getCredentialsString read again at each send. Invoke optionally validates the request and calls
 * send, which wraps the serialized request in a galdalor envelope, posts it and maps web errors to
 * library exceptions. Invoke then hands the reply to NaResponse for parsing and optionally
 * validates the result. A static constructor fills the SDK attributes once and registers a
 * certificate callback for the whole process.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Validate;
using System.Reflection;
using Microsoft.Win32;
using log4net;

namespace GaldaLor
{
    public abstract class NaServer : INaServer
    {
        /// <summary>
        /// One logger for all instances: Info records protocol and port changes, and Debug records
        /// request and reply XML.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(NaServer));
        /// <summary>
        /// These four values are filled once by the static constructor and written as attributes on
        /// every request envelope.
        /// </summary>
        private static readonly string NMSDK_VERSION;
        private static readonly string NMSDK_PLATFORM;
        private static readonly string NMSDK_LANGUAGE;
        private static readonly string NMSDK_BINDINGS;

        /// <summary>
        /// Namespace of the galdalor root element that send writes around each request.
        /// </summary>
        private const string Xmlns = "http://www.vendor.example/filer/admin";

        // Don't store the password.  Only the NetworkCredential object provides
        // some small security against storing the password in the clear.
        private string name;
        /// <summary>
        /// Path that getURI appends after the host and port; the subclass constructor supplies it.
        /// </summary>
        protected string Uri;
        private IPAddress address;
        /// <summary>
        /// The Port setter changes this value, and so does ForceUseUnsecure; only the setter logs
        /// the change.
        /// </summary>
        private int port;
        /// <summary>
        /// HTTPS until it is changed through Protocol or ForceUseUnsecure; getURIPrefix maps it to
        /// the URI scheme.
        /// </summary>
        private ServerProtocol protocol = ServerProtocol.HTTPS;
        /// <summary>
        /// ValidateIncoming checks the parsed reply in Invoke, and only when the reply is an
        /// ApiResult whose status is passed; ValidateOutgoing checks the request before anything is
        /// sent.
        /// </summary>
        public bool ValidateIncoming;
        public bool ValidateOutgoing;
        /// <summary>
        /// When this is null, getCredentialsString falls back to a fixed user name with no password
        /// part.
        /// </summary>
        private NetworkCredential credentials;
        private UTF8Encoding encoding = new UTF8Encoding();
        /// <summary>
        /// Backing flag for ForceUseUnsecure; that setter also rewrites protocol and port.
        /// </summary>
        private bool forceUseUnsecure;
        /// <summary>
        /// Written as the nmsdk_app attribute only when it is not null.
        /// </summary>
        private string appName;

        public  bool Trace;
        #region NaServer properties
        /// <summary>
        /// Gets and sets the transport protocol that will be used by the api call.
        /// </summary>
        /// <value>The transport type.</value>      
        public ServerProtocol Protocol
        {
            get
            {
                return protocol;
            }
            set
            {
                protocol = value;
                // Unlike ForceUseUnsecure, this setter leaves the port alone, so switching to HTTP
                // here keeps a port such as 8488.
                if (logger.IsInfoEnabled)
                {
                    logger.Info("NaServer Protocol changed to :" + value);
                }
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. If the registry read in GetPlatformInfo or the
        /// callback registration throws, the NaServer type cannot be used for the rest of the
        /// process.
        /// </summary>
        static NaServer()
        {
            NMSDK_VERSION = "5.3.1";
            NMSDK_PLATFORM = GetPlatformInfo();
            NMSDK_LANGUAGE = "DotNet";
            NMSDK_BINDINGS = "1";
            InitializeSecurity();
        }

        /// <summary>
        /// Resolves the name through DNS at construction and keeps only the first address returned.
        /// The name is kept for error messages and is not resolved again.
        /// </summary>
        protected NaServer(string name, string uri, int port)
        {
            IPAddress[] ipList = Dns.GetHostAddresses(name);
            if (ipList != null && ipList[0] != null)
            {
                address = ipList[0];
            }

            this.name = name;
            this.Uri = uri;
            this.port = port;
        }

        /// <summary>
        /// With this constructor the name stays null, so the messages built in MapWebException have
        /// no host name in them.
        /// </summary>
        protected NaServer(IPAddress ipAddress, string uri, int port)
        {
            this.address = ipAddress;
            this.Uri = uri;
            this.port = port;
        }

        /// <summary>
        /// Gets and sets the name of the server.
        /// </summary>
        /// <value>The Hostname of the server</value>      
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                // Changing Name does not resolve it again; requests still go to Address.
                name = value;
            }
        }

        /// <summary>
        /// Gets and sets the IP address of the server.
        /// </summary>
        /// <value>The IP of the server</value>
        public IPAddress Address
        {
            get
            {
                return address;
            }

            set
            {
                // getURI reads this at each send, so a new address applies from the next call.
                address = value;
            }
        }

        /// <summary>
        /// Gets and sets the port number to which the API call message will be
        /// delivered.
        /// </summary>
        /// <value>The server port</value>
        public int Port
        {
            get
            {
                return port;
            }

            set
            {
                // A later change to ForceUseUnsecure overwrites this value with that protocol's
                // default port.
                port = value;
                if (logger.IsInfoEnabled)
                {
                    logger.Info("NaServer port changed to :" + value);
                }
            }
        }

        /// <summary>
        /// Gets and sets the credentials that will be used for authentication
        /// with the storage system.
        /// </summary>
        /// <value>The server credentials</value>
        public NetworkCredential Credentials
        {
            get
            {
                return credentials;
            }

            set
            {
                // send reads this value at each call, so a change applies to the next request.
                credentials = value;
            }
        }
        #endregion

        /// <summary>
        /// Switches the protocol and resets the port to a default for the server type. For example,
        /// an NaDfm set to true gets HTTP on 8088 and, set back to false, HTTPS on 8488. Any other
        /// type except NaOcum gets 80 or 8488.
        /// </summary>
        public bool ForceUseUnsecure
        {
            get
            {
                return forceUseUnsecure;
            }

            set
            {
                forceUseUnsecure = value;
                string serverType = this.GetType().ToString();

                if (forceUseUnsecure)
                {                    
                    // NaOcum rejects HTTP. The flag is cleared before the throw, so protocol and
                    // port keep their old values.
                    if (serverType.Contains("GaldaLor.Dfm.NaOcum"))
                    {
                        forceUseUnsecure = false;
                        throw new NaException("Server type " + serverType + " does not support HTTP transport type.");                          
                    }                               

                    protocol = ServerProtocol.HTTP;
                    // This is an exact match on the full type name, so a subclass of NaDfm gets
                    // port 80 rather than 8088.
                    if (GetType().ToString().Equals("GaldaLor.Dfm.NaDfm"))
                        port = 8088;
                    else
                        port = 80;                                   
                }
                else
                {
                    protocol = ServerProtocol.HTTPS;
                    // The NaDfm branch and the fallback both give 8488.
                    if (serverType.Equals("GaldaLor.Dfm.NaOcum"))
                        port = 443;
                    else if (serverType.Equals("GaldaLor.Dfm.NaDfm"))
                        port = 8488;
                    else
                        port = 8488;
                }
            }
        }

        /// <summary>
        /// The stored name goes out as nmsdk_app in every later request envelope. Null is refused,
        /// so once a name is set it cannot be cleared.
        /// </summary>
        public void SetApplicationName(string applicationName)
        {
            if (applicationName == null)
            {
                throw new ArgumentNullException("applicationName must not be null");
            }

            appName = applicationName;
        }

        /// <summary>
		/// HTTP/HTTPS
		/// </summary>
		/// <returns></returns>
        protected String getURIPrefix()
        {
            // Only HTTP and HTTPS map to a scheme; any other ServerProtocol value throws
            // NaException when the next request is built.
            switch (protocol)
            {
                case ServerProtocol.HTTP:
                    return "http://";
                case ServerProtocol.HTTPS:
                    return "https://";
                default:
                    throw new NaException("Illegal server protocol: " + protocol);
            }
        }

        /// <summary>
        /// Make a URI out of the prefix,address and Uri
        /// </summary>
        /// <returns></returns>
        protected String getURI()
        {
            return getURIPrefix() + this.address.ToString() + ":" + this.port + Uri;
        }

        /// <summary>
        /// Get the credentials in a string form that can be inserted
        /// into the http header.
        /// </summary>
        /// <returns></returns>
        private String getCredentialsString()
        {
            // Without credentials the fixed user name is sent alone, with no colon and no
            // password.
            if (credentials == null)
            {
                return "root";
            }

            // The user:password text is Base64-encoded by send and put into a Basic Authorization
            // header.
            return credentials.UserName + ":" + credentials.Password;
        }

        /// <summary>
        /// Reads the Windows product name and the processor architecture from the local machine
        /// registry. A missing key leaves its part empty, so the result can be a single space.
        /// </summary>
        private static string GetPlatformInfo()
        {
            string productName = string.Empty;
            string environmentName = string.Empty;
            // The local registry (Mono has no remote-registry open). The result has the form
            // "<ProductName> <PROCESSOR_ARCHITECTURE>" and is sent as nmsdk_platform.
            RegistryKey regKey = Registry.LocalMachine;

            RegistryKey registrySubKey = regKey.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion");
            if (registrySubKey != null)
            {
                productName = registrySubKey.GetValue("ProductName").ToString();
            }

            registrySubKey = regKey.OpenSubKey(@"SYSTEM\ControlSet001\Control\Session Manager\Environment");
            if (registrySubKey != null)
            {
                environmentName = registrySubKey.GetValue("PROCESSOR_ARCHITECTURE").ToString();
            }

            return productName + " " + environmentName;
        }

        /// <summary>
        /// Applies to every HTTPS request in the process, because it is added to the global
        /// ServicePointManager callback. A certificate is accepted only when the sender is an
        /// HttpWebRequest and there are no policy errors; any other sender is refused.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sender.GetType().ToString() == "System.Net.HttpWebRequest")
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }
            else
            {
                return false;
            }
        }

        private static void InitializeSecurity()
        {
            // += adds this callback to any already registered; it is run only from the static
            // constructor.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateServerCertificate);
        }

        /// <summary>
        /// Turns a WebException into the library's types and keeps the original as the inner
        /// exception. HTTP 401 becomes NaAuthException, a connect failure becomes
        /// NaConnectionException or its SSL subclass, and everything else becomes a generic
        /// NaException.
        /// </summary>
        private Exception MapWebException(WebException e)
        {
            if (e.Status == WebExceptionStatus.ProtocolError)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new NaAuthException("Incorrect credentials for " + name + ".", e);
                }
            }

            if (e.Status == WebExceptionStatus.ConnectFailure)
            {
                // Resource format string filled with the host name, port and protocol.
                string message = string.Format(GaldaLor.Api.Properties.Resources.NaConnectionExceptionError, name, port, protocol);
                bool flag = false;
                if (e.InnerException != null && e.InnerException is SocketException)
                {
                    SocketException socketException = (SocketException)e.InnerException;
                    if (socketException.SocketErrorCode == SocketError.ConnectionRefused)
                    {
                        flag = true;
                    }
                }

                // Only a refused connection over HTTPS gives the SSL subclass. A refusal over
                // HTTP, or any other socket error, gives the plain connection exception.
                if (this.Protocol == ServerProtocol.HTTPS)
                {
                    if (flag)
                    {
                        return new NaConnectionSSLException(message, e);
                    }
                }

                return new NaConnectionException(message, e);
            }

            // This covers timeouts, name-resolution failures and protocol errors other than 401,
            // such as a 500 status.
            return new NaException("API invoke failed.", e);
        }

        /// <summary>
        /// Method to send an ApiMessage using HTTP(S).
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private NaResponse send(object req)
        {                                        
            // Built from the current protocol, address, port and path, so property changes take
            // effect on the next call.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.getURI());            
            request.Method = "POST";

            String credentials = this.getCredentialsString();
            String encodedCredentials = Convert.ToBase64String(encoding.GetBytes(credentials));
            // Setting the header directly sends the credentials with the first request rather than
            // after a 401 challenge.
            request.Headers.Set("Authorization", "Basic " + encodedCredentials);
            request.ContentType = "application/x-www-form-urlencoded";

            XmlSerializerNamespaces xmlNs = new XmlSerializerNamespaces();
            // The empty prefix mapping keeps the serializer from adding xsi and xsd namespace
            // declarations to the request element.
            xmlNs.Add("", "");

            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            // Neither writer emits an XML declaration, so the fragment from tempwriter can be
            // inserted raw inside the envelope.
            xmlWriterSettings.OmitXmlDeclaration = true;

            // Printing the raw request XML when debug logging is on
            if (logger.IsDebugEnabled)
            {
                // The request is serialized a second time only for this log. The text actually
                // sent differs, because it also gets the envelope and the dashed wrapper elements.
                StringBuilder b = new StringBuilder();
                XmlWriter debugXmlWriter = XmlWriter.Create(b, xmlWriterSettings);
                XmlSerializer debugReqSerializer = new XmlSerializer(req.GetType());                        
                debugReqSerializer.Serialize(debugXmlWriter, req, xmlNs);
                debugXmlWriter.Close();
                logger.Debug(b.ToString());
            }
            
            //Initialize the post request input XML
            StringBuilder sb = new StringBuilder();
            // Holds the bare serialized request so its text can be edited before it goes into the
            // envelope.
            StringBuilder tempInput = new StringBuilder();
            
            XmlWriter xmlWriter = XmlWriter.Create(sb, xmlWriterSettings);
            XmlWriter tempwriter = XmlWriter.Create(tempInput, xmlWriterSettings);
            XmlSerializer reqSerializer = new XmlSerializer(req.GetType());

            xmlWriter.WriteStartDocument();
            // Every request is wrapped in a galdalor element in the fixed namespace, carrying the
            // version and SDK attributes.
            xmlWriter.WriteStartElement("galdalor", Xmlns);
            xmlWriter.WriteAttributeString("version", "1.0");
            xmlWriter.WriteAttributeString("nmsdk_version", NMSDK_VERSION);
            xmlWriter.WriteAttributeString("nmsdk_platform", NMSDK_PLATFORM);
            xmlWriter.WriteAttributeString("nmsdk_language", NMSDK_LANGUAGE);
            xmlWriter.WriteAttributeString("nmsdk_bindings", NMSDK_BINDINGS);
            if (this.appName != null) { 
                xmlWriter.WriteAttributeString("nmsdk_app", this.appName); 
            }

            // tempwriter must be closed so that all serialized text is flushed into tempInput
            // before the replacements below.
            reqSerializer.Serialize(tempwriter, req, xmlNs);
            tempwriter.Close();

            PropertyInfo[] properties = req.GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                //Format the XML based on the DFM Dashed format
                Type propertyType = property.PropertyType;
                string typeName = propertyType.Name;
                string propName = property.Name;
                // Only non-array, class-typed, non-string properties whose type name differs from
                // the property name get an extra wrapper element named after the type. For
                // example, a property VolumeInfo of type VolumeAttributes turns
                // <volume-info>x</volume-info> into
                // <volume-info><volume-attributes>x</volume-attributes></volume-info>.
                if (!(propertyType.IsArray) && propertyType.IsClass && !typeName.Equals(propName) && !typeName.Equals("String"))
                {
                    typeName = UpperCamelCaseToDashedName(typeName);
                    propName = UpperCamelCaseToDashedName(propName);
                    string toBeReplaced = "<" + propName + ">";
                    string replacedWith = toBeReplaced + "<" + typeName + ">";
                    // StringBuilder.Replace changes every matching tag anywhere in the request
                    // text, including tags nested below this property.
                    tempInput.Replace(toBeReplaced, replacedWith);
                    toBeReplaced = "</" + propName + ">";
                    replacedWith = "</" + typeName + ">" + toBeReplaced;
                    tempInput.Replace(toBeReplaced, replacedWith);
                }
            }

            // WriteRaw inserts the edited text without checking it, so the text must already be
            // well-formed XML.
            xmlWriter.WriteRaw(tempInput.ToString());
            
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
            // The length is counted in UTF-8 bytes, not characters, so Content-Length stays right
            // for non-ASCII text.
            int byteCount = encoding.GetByteCount(sb.ToString());            
            request.ContentLength = byteCount;
            try
            {
                Stream writeStream = request.GetRequestStream();
                writeStream.Write(encoding.GetBytes(sb.ToString()), 0, byteCount);
                writeStream.Close();
                // GetResponse throws WebException for failing HTTP statuses, and the catch below
                // maps it.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // NaResponse reads the whole reply body before this returns.
                NaResponse responseObj = new NaResponse(response);
                return responseObj;
            }
            catch (WebException e)
            {
                throw MapWebException(e);
            }
        }
        
        /// <summary>
        /// Puts a dash before each ASCII capital after the first character and lowercases the whole
        /// string. For example, VolumeSpaceInfo gives volume-space-info. Consecutive capitals each
        /// get a dash, so ABC gives a-b-c.
        /// </summary>
        private string UpperCamelCaseToDashedName(String upperCamelCaseString)
        {
            for (int i = 1; i < upperCamelCaseString.Length; i++)
            {
                char x = upperCamelCaseString[i];
                if (x >= 65 && x <= 90)
                {
                    upperCamelCaseString = upperCamelCaseString.Remove(i, 1);
                    string y = x.ToString();
                    y = y.ToLower();
                    upperCamelCaseString = upperCamelCaseString.Insert(i, y);
                    // i++ steps past the inserted dash, so the loop's own increment then moves
                    // past the lowered letter.
                    upperCamelCaseString = upperCamelCaseString.Insert(i++, "-");
                }
            }
            upperCamelCaseString = upperCamelCaseString.ToLower();
            return upperCamelCaseString;
        }

        /// <summary>
        /// Invokes an API with a request object.
        /// This method will connect to the server using the server credentials
        /// which must already have been set), and send the API request denoted by
        /// the req parameter into the connection.
        /// </summary>
        /// <param name="req">An object containing a valid API name and zero or more
        /// request elements.</param>
        /// <param name="resultType">The type into which the response is parsed.</param>
        /// <returns></returns>
        public object Invoke(object req, Type resultType)
        {
            // A failed outgoing check throws ValidationException before any network traffic.
            if (ValidateOutgoing)
            {
                new ValidationEngine().Validate(req);
            }

            NaResponse response = this.send(req);
            
            // The full reply is logged at Debug level, so it appears only when this setting and
            // Debug logging are both on.
            if (PersistentSettings.Default.APILoggingEnabled)
            {
                logger.Debug(response.ToString());
            }

            // parseResponse throws NaException when the reply has no results element.
            object output = response.parseResponse(resultType);
            
            if (ValidateIncoming)
            {
                ApiResult result = output as ApiResult;
                // Only successful ApiResult replies are checked; failed ones go back to the
                // caller, and NaApi.Invoke turns those into exceptions.
                if (result != null && result.APIStatus.Equals("passed"))
                {
                    try
                    {
                        new ValidationEngine().Validate(output);
                    }
                    catch (ValidationException e)
                    {
                        // Every detail is logged before the same exception goes back to the
                        // caller.
                        logger.Error(string.Format("There were {0} errors in the API response from {1}", e.Details.Length, this.name));
                        foreach (ValidationError d in e.Details)
                        {
                            logger.Error(d.Message);
                        }

                        throw e;
                    }
                }
            }

            return output;
        }
    }
}
