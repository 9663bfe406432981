// Stands in for XenAPI (the Citrix XenServer SDK, not served here). A XenServer host is a whole
// management plane that can't be had here: this plain stand-in holds the types the callers use,
// and its calls fail as an unreachable host would.
using System;
using System.Collections.Generic;
using System.Net;

namespace XenAPI
{
    public enum API_Version
    {
        API_1_1,
        LATEST
    }

    public class XenRef<T>
    {
        public string opaque_ref { get; set; }
    }

    public class Session
    {
        public string Url { get; private set; }

        public Session(string hostname, int port)
        {
            Url = "https://" + hostname + ":" + port;
        }

        public void login_with_password(string username, string password, API_Version version) => throw Unreachable(this);

        internal static WebException Unreachable(Session session) =>
            new WebException("XenServer SDK stand-in: no XenServer host is reached from here (" + session.Url + ").", WebExceptionStatus.ConnectFailure);
    }

    public class VM
    {
        public string uuid { get; set; }
        public string name_label { get; set; }
        public bool is_a_template { get; set; }
        public bool is_a_snapshot { get; set; }
        public bool is_control_domain { get; set; }
        public Dictionary<string, string> other_config { get; set; } = new Dictionary<string, string>();

        public static List<XenRef<VM>> get_all(Session session) => throw Session.Unreachable(session);

        public static VM get_record(Session session, XenRef<VM> vm) => throw Session.Unreachable(session);
    }
}
