// Stands in for a XenServer pool (behind the XenAPI SDK, not served here): the pool's objects live
// in memory at an address served on this machine. The caller seeds the objects it wants the pool to
// hold; the SDK calls then read and change them as the host would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace XenAPI
{
    public sealed class StandInServer
    {
        private static readonly List<StandInServer> served = new List<StandInServer>();

        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();
        private long nextDomid = 1;

        private StandInServer(string address, int port, string username, string password)
        {
            Address = address;
            Port = port;
            Username = username;
            Password = password;
        }

        public string Address { get; private set; }
        public int Port { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }

        /// <summary>Serves an empty pool at address:port, where username/password log in.</summary>
        public static StandInServer Serve(string address, int port, string username, string password)
        {
            StandInServer server = new StandInServer(address, port, username, password);
            lock (served)
            {
                served.RemoveAll(s => s.Address == address && s.Port == port);
                served.Add(server);
            }
            return server;
        }

        public void Stop()
        {
            lock (served)
            {
                served.Remove(this);
            }
        }

        internal static StandInServer At(string address, int port)
        {
            lock (served)
            {
                return served.FirstOrDefault(s => s.Address == address && s.Port == port);
            }
        }

        /// <summary>Puts an object into the pool; it gets a reference, and a uuid when it has none.</summary>
        public XenRef<T> Add<T>(T record) where T : XenObject<T>
        {
            lock (objects)
            {
                string reference = "OpaqueRef:" + Guid.NewGuid();
                record.opaque_ref = reference;
                if (string.IsNullOrEmpty(record.uuid))
                {
                    record.uuid = Guid.NewGuid().ToString();
                }
                objects[reference] = record;
                return new XenRef<T>(reference);
            }
        }

        /// <summary>The pool's own object behind a reference, as it stands now.</summary>
        public T Get<T>(XenRef<T> reference) where T : XenObject<T>
        {
            return Live<T>(reference);
        }

        public IEnumerable<T> All<T>() where T : XenObject<T>
        {
            return Records<T>().Select(r => r.Value);
        }

        internal IEnumerable<KeyValuePair<string, T>> Records<T>()
        {
            lock (objects)
            {
                return objects.Where(o => o.Value is T).Select(o => new KeyValuePair<string, T>(o.Key, (T)o.Value)).ToList();
            }
        }

        internal T Live<T>(string reference)
        {
            lock (objects)
            {
                object record;
                if (reference == null || !objects.TryGetValue(reference, out record) || !(record is T))
                {
                    throw new Failure("HANDLE_INVALID", typeof(T).Name, reference ?? XenRef<T>.Null);
                }
                return (T)record;
            }
        }

        internal void Remove(string reference)
        {
            lock (objects)
            {
                Live<object>(reference);
                objects.Remove(reference);
            }
        }

        internal long NextDomid()
        {
            lock (objects)
            {
                return nextDomid++;
            }
        }
    }

    /// <summary>A record of the pool: the SDK hands out copies; the pool keeps its own.</summary>
    public abstract class XenObject<T> where T : XenObject<T>
    {
        public string opaque_ref { get; set; }
        public string uuid { get; set; }

        /// <summary>Writes the fields this copy changed (against serverObject) into the pool's record.</summary>
        public void SaveChanges(Session session, string serverOpaqueRef, T serverObject)
        {
            T live = session.Server.Live<T>(serverOpaqueRef);
            foreach (PropertyInfo p in Settable)
            {
                object value = p.GetValue(this);
                if (!Equals(value, p.GetValue(serverObject)))
                {
                    p.SetValue(live, value);
                }
            }
        }

        /// <summary>The fields the pool works out from the other objects (a VM's VBDs, a host's VMs).</summary>
        internal virtual void Fill(StandInServer server)
        {
        }

        internal T Copy()
        {
            T copy = (T)MemberwiseClone();
            foreach (PropertyInfo p in Settable)
            {
                object value = p.GetValue(this);
                if (value is Array array)
                {
                    p.SetValue(copy, array.Clone());
                }
                else if (value is ICollection && value.GetType().IsGenericType)
                {
                    p.SetValue(copy, Activator.CreateInstance(value.GetType(), value));
                }
            }
            return copy;
        }

        private static IEnumerable<PropertyInfo> Settable =>
            typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite && p.Name != "opaque_ref");

        internal static List<XenRef<TOther>> Referring<TOther>(StandInServer server, Func<TOther, XenRef<T>> field, string self)
        {
            return server.Records<TOther>().Where(r => field(r.Value) != null && field(r.Value).opaque_ref == self)
                .Select(r => new XenRef<TOther>(r.Key)).ToList();
        }
    }

    /// <summary>The SDK's calls on the records of one class.</summary>
    internal static class Calls<T> where T : XenObject<T>
    {
        internal static T Live(Session session, string reference) => session.Server.Live<T>(reference);

        internal static T Record(Session session, string reference)
        {
            T copy = Live(session, reference).Copy();
            copy.opaque_ref = reference;
            copy.Fill(session.Server);
            return copy;
        }

        internal static List<XenRef<T>> All(Session session) =>
            session.Server.Records<T>().Select(r => new XenRef<T>(r.Key)).ToList();

        internal static Dictionary<XenRef<T>, T> AllRecords(Session session) =>
            All(session).ToDictionary(r => r, r => Record(session, r));

        internal static XenRef<T> ByUuid(Session session, string uuid)
        {
            KeyValuePair<string, T> found = session.Server.Records<T>().FirstOrDefault(r => r.Value.uuid == uuid);
            if (found.Value == null)
            {
                throw new Failure("UUID_INVALID", typeof(T).Name, uuid);
            }
            return new XenRef<T>(found.Key);
        }

        internal static List<XenRef<T>> Where(Session session, Func<T, bool> match) =>
            session.Server.Records<T>().Where(r => match(r.Value)).Select(r => new XenRef<T>(r.Key)).ToList();

        internal static XenRef<T> Create(Session session, T record)
        {
            T stored = record.Copy();
            stored.uuid = null;
            return session.Server.Add(stored);
        }

        internal static void Destroy(Session session, string reference) => session.Server.Remove(reference);
    }

    public enum task_status_type
    {
        pending,
        success,
        failure,
        cancelling,
        cancelled
    }

    /// <summary>An asynchronous call's task: the call runs at once, so the task is complete when returned.</summary>
    public class Task : XenObject<Task>
    {
        public string name_label { get; set; }
        public task_status_type status { get; set; }
        public string[] error_info { get; set; } = new string[0];

        internal static XenRef<Task> Run(Session session, string name, Action call)
        {
            Task task = new Task { name_label = name, status = task_status_type.pending };
            XenRef<Task> reference = session.Server.Add(task);
            try
            {
                call();
                task.status = task_status_type.success;
            }
            catch (Failure failure)
            {
                task.status = task_status_type.failure;
                task.error_info = failure.ErrorDescription.ToArray();
            }
            return reference;
        }
    }
}
