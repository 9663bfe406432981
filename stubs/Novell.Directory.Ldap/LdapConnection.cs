// Stand-in for the Novell LDAP library: the connection (LDAPv3 over TCP), entries, attributes,
// search results and the exception, with the members the eDirectory activities call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace Novell.Directory.Ldap
{
    public class LdapException : Exception
    {
        public const int SUCCESS = 0;
        public const int NO_SUCH_OBJECT = 32;
        public const int FILTER_ERROR = 87;

        public LdapException(string messageOrKey, int resultCode, string serverMessage) : base(messageOrKey)
        {
            ResultCode = resultCode;
            LdapErrorMessage = serverMessage;
        }

        public int ResultCode { get; private set; }
        public string LdapErrorMessage { get; private set; }

        public override string Message
        {
            get { return base.Message + (string.IsNullOrEmpty(LdapErrorMessage) ? string.Empty : ": " + LdapErrorMessage) + " (result code " + ResultCode + ")"; }
        }
    }

    public class LdapAttribute
    {
        private readonly List<string> values = new List<string>();

        public LdapAttribute(string attrName)
        {
            Name = attrName;
        }

        public LdapAttribute(string attrName, string attrString) : this(attrName)
        {
            values.Add(attrString);
        }

        public LdapAttribute(string attrName, string[] attrStrings) : this(attrName)
        {
            values.AddRange(attrStrings);
        }

        public string Name { get; private set; }

        /// <summary>The first value, or null when there is none.</summary>
        public string StringValue
        {
            get { return values.FirstOrDefault(); }
        }

        public string[] StringValueArray
        {
            get { return values.ToArray(); }
        }

        public void addValue(string attrString)
        {
            values.Add(attrString);
        }
    }

    public class LdapAttributeSet : IEnumerable
    {
        private readonly List<LdapAttribute> attributes = new List<LdapAttribute>();

        /// <summary>Adds the attribute unless one of that name (any case) is in the set.</summary>
        public bool Add(object attr)
        {
            var attribute = (LdapAttribute)attr;
            if (getAttribute(attribute.Name) != null) return false;
            attributes.Add(attribute);
            return true;
        }

        public LdapAttribute getAttribute(string attrName)
        {
            return attributes.FirstOrDefault(x => string.Equals(x.Name, attrName, StringComparison.OrdinalIgnoreCase));
        }

        public int Count
        {
            get { return attributes.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return attributes.GetEnumerator();
        }
    }

    public class LdapEntry
    {
        private readonly LdapAttributeSet attributes;

        public LdapEntry(string dn) : this(dn, new LdapAttributeSet())
        {
        }

        public LdapEntry(string dn, LdapAttributeSet attrs)
        {
            DN = dn;
            attributes = attrs ?? new LdapAttributeSet();
        }

        public string DN { get; private set; }

        public LdapAttributeSet getAttributeSet()
        {
            return attributes;
        }

        public LdapAttribute getAttribute(string attrName)
        {
            return attributes.getAttribute(attrName);
        }
    }

    public class LdapSearchResults
    {
        private readonly Queue<LdapEntry> entries;
        private LdapException error;

        internal LdapSearchResults(IEnumerable<LdapEntry> entries, LdapException error)
        {
            this.entries = new Queue<LdapEntry>(entries);
            this.error = error;
        }

        public int Count
        {
            get { return entries.Count; }
        }

        /// <summary>True while an entry, or the search's error, is still to be returned by next().</summary>
        public bool hasMore()
        {
            return entries.Count > 0 || error != null;
        }

        public LdapEntry next()
        {
            if (entries.Count > 0) return entries.Dequeue();
            if (error != null)
            {
                LdapException e = error;
                error = null;
                throw e;
            }
            throw new InvalidOperationException("No more search results.");
        }
    }

    public class LdapConnection : IDisposable
    {
        public const int SCOPE_BASE = 0;
        public const int SCOPE_ONE = 1;
        public const int SCOPE_SUB = 2;
        public const int Ldap_V3 = 3;

        private TcpClient client;
        private NetworkStream stream;
        private int messageId;

        public bool Connected
        {
            get { return client != null && client.Connected; }
        }

        public bool Bound { get; private set; }

        public void Connect(string host, int port)
        {
            client = new TcpClient(host, port);
            stream = client.GetStream();
        }

        /// <summary>Simple bind; an empty DN and password bind anonymously.</summary>
        public void Bind(int version, string dn, string passwd)
        {
            Request(Ber.Seq(0x60, Ber.Int(version), Ber.Octets(dn), Ber.Octets(passwd, 0x80)), 0x61);
            Bound = !string.IsNullOrEmpty(dn);
        }

        public void Bind(string dn, string passwd)
        {
            Bind(Ldap_V3, dn, passwd);
        }

        public void Add(LdapEntry entry)
        {
            var attributes = new Ber { Tag = 0x30 };
            foreach (LdapAttribute attribute in entry.getAttributeSet())
            {
                var values = new Ber { Tag = 0x31 };
                foreach (string value in attribute.StringValueArray) values.Children.Add(Ber.Octets(value));
                attributes.Children.Add(Ber.Seq(0x30, Ber.Octets(attribute.Name), values));
            }
            Request(Ber.Seq(0x68, Ber.Octets(entry.DN), attributes), 0x69);
        }

        public void Delete(string dn)
        {
            Request(Ber.Octets(dn, 0x4A), 0x6B);
        }

        /// <summary>Runs the search and keeps its entries; an error result is thrown by the results' next().</summary>
        public LdapSearchResults Search(string @base, int scope, string filter, string[] attrs, bool typesOnly)
        {
            var attributeList = new Ber { Tag = 0x30 };
            foreach (string attribute in attrs ?? new string[0]) attributeList.Children.Add(Ber.Octets(attribute));
            int id = Send(Ber.Seq(0x63, Ber.Octets(@base), Ber.Int(scope, 0x0A), Ber.Int(0, 0x0A), Ber.Int(0), Ber.Int(0),
                Ber.Bool(typesOnly), Filter.Parse(filter), attributeList));
            var entries = new List<LdapEntry>();
            while (true)
            {
                Ber op = Receive(id);
                if (op.Tag == 0x64)
                {
                    var set = new LdapAttributeSet();
                    foreach (Ber attribute in op.Children[1].Children)
                        set.Add(new LdapAttribute(attribute.Children[0].AsString(), attribute.Children[1].Children.Select(x => x.AsString()).ToArray()));
                    entries.Add(new LdapEntry(op.Children[0].AsString(), set));
                }
                else if (op.Tag == 0x65)
                {
                    return new LdapSearchResults(entries, Error(op));
                }
            }
        }

        public void Disconnect()
        {
            if (client == null) return;
            try
            {
                if (client.Connected) Send(new Ber { Tag = 0x42 });
            }
            finally
            {
                client.Close();
                client = null;
                stream = null;
                Bound = false;
            }
        }

        public void Dispose()
        {
            Disconnect();
        }

        private void Request(Ber request, int responseTag)
        {
            int id = Send(request);
            Ber op = Receive(id);
            if (op.Tag != responseTag) throw new LdapException("Protocol Error", 2, "unexpected response");
            LdapException error = Error(op);
            if (error != null) throw error;
        }

        private int Send(Ber op)
        {
            if (stream == null) throw new LdapException("Connection closed", 91, "not connected");
            int id = ++messageId;
            byte[] bytes = Ber.Seq(0x30, Ber.Int(id), op).Encode();
            stream.Write(bytes, 0, bytes.Length);
            return id;
        }

        private Ber Receive(int id)
        {
            while (true)
            {
                Ber message = Ber.Read(stream);
                if (message.Children[0].AsInt() == id) return message.Children[1];
            }
        }

        private static LdapException Error(Ber result)
        {
            int code = (int)result.Children[0].AsInt();
            if (code == 0) return null;
            return new LdapException(Name(code), code, result.Children.Count > 2 ? result.Children[2].AsString() : string.Empty);
        }

        private static string Name(int code)
        {
            switch (code)
            {
                case 32: return "No Such Object";
                case 34: return "Invalid DN Syntax";
                case 49: return "Invalid Credentials";
                case 50: return "Insufficient Access Rights";
                case 65: return "Object Class Violation";
                case 66: return "Not Allowed On Non-leaf";
                case 68: return "Entry Already Exists";
                default: return "LDAP error";
            }
        }
    }
}
