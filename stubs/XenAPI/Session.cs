// Stands in for XenAPI (the Citrix XenServer SDK, not served here). A XenServer host is a whole
// management plane that can't be had here: this plain stand-in keeps the pool's objects in memory
// (StandInServer). A session logs in only to an address that has been served on this machine;
// elsewhere it fails as an unreachable host would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace XenAPI
{
    public enum API_Version
    {
        API_1_1,
        LATEST
    }

    /// <summary>An error the host returns: its code first, then the code's parameters.</summary>
    public class Failure : Exception
    {
        public Failure(params string[] errorDescription)
            : base(string.Join(" ", errorDescription))
        {
            ErrorDescription = errorDescription.ToList();
        }

        public List<string> ErrorDescription { get; private set; }
    }

    public class Session
    {
        private StandInServer server;

        public string Url { get; private set; }
        public string opaque_ref { get; private set; }
        public string uuid { get; private set; }
        /// <summary>The host this session was opened on.</summary>
        public string this_host { get; private set; }

        private readonly string hostname;
        private readonly int port;

        public Session(string hostname, int port)
        {
            this.hostname = hostname;
            this.port = port;
            Url = "https://" + hostname + ":" + port;
        }

        /// <summary>
        /// Logs in to the host served at this address. A host that isn't its pool's master refuses
        /// with HOST_IS_SLAVE and the master's address.
        /// </summary>
        public void login_with_password(string username, string password, API_Version version)
        {
            StandInServer found = StandInServer.At(hostname, port);
            if (found == null)
            {
                throw Unreachable(this);
            }
            if (username != found.Username || password != found.Password)
            {
                throw new Failure("SESSION_AUTHENTICATION_FAILED", username, "Authentication failure");
            }

            KeyValuePair<string, Host> host = found.Records<Host>().FirstOrDefault(h => h.Value.address == hostname || h.Value.hostname == hostname);
            Pool pool = found.Records<Pool>().Select(p => p.Value).FirstOrDefault();
            if (host.Value != null && pool != null && pool.master.opaque_ref != host.Key)
            {
                throw new Failure("HOST_IS_SLAVE", found.Live<Host>(pool.master).address);
            }

            server = found;
            this_host = host.Value != null ? host.Key : pool != null ? pool.master.opaque_ref : XenRef<Host>.Null;
            opaque_ref = "OpaqueRef:" + Guid.NewGuid();
            uuid = Guid.NewGuid().ToString();
        }

        public void logout()
        {
            server = null;
        }

        /// <summary>The served host behind a logged-in session.</summary>
        internal StandInServer Server
        {
            get
            {
                if (server == null)
                {
                    throw new Failure("SESSION_INVALID", opaque_ref ?? "OpaqueRef:NULL");
                }
                return server;
            }
        }

        internal static WebException Unreachable(Session session) =>
            new WebException("XenServer SDK stand-in: no XenServer host is reached from here (" + session.Url + ").", WebExceptionStatus.ConnectFailure);
    }

    /// <summary>A reference to a host object by its opaque reference.</summary>
    public class XenRef<T>
    {
        internal const string Null = "OpaqueRef:NULL";

        public XenRef()
        {
        }

        public XenRef(string opaqueRef)
        {
            opaque_ref = opaqueRef;
        }

        public string opaque_ref { get; set; }

        public static implicit operator XenRef<T>(string opaqueRef) => opaqueRef == null ? null : new XenRef<T>(opaqueRef);

        public static implicit operator string(XenRef<T> reference) => reference?.opaque_ref;

        public override bool Equals(object obj) => obj is XenRef<T> other && other.opaque_ref == opaque_ref;

        public override int GetHashCode() => (opaque_ref ?? "").GetHashCode();

        public override string ToString() => opaque_ref;
    }
}
