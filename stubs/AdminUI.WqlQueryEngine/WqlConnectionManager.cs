// Stand-in for the Configuration Manager WQL connection manager. The SMS provider of a site server
// (WMI on Windows) can't be had here: Connect refuses, as the provider does when its server can't
// be reached, so the activities run up to the connection; a manager is never connected, and what
// needs the provider says so.
using System;
using System.Collections.Generic;
using Microsoft.ConfigurationManagement.ManagementProvider;

namespace Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine
{
    public class WqlConnectionManager : IDisposable
    {
        private readonly SmsNamedValuesDictionary namedValues;

        public WqlConnectionManager(SmsNamedValuesDictionary namedValues)
        {
            this.namedValues = namedValues;
            QueryProcessor = new WqlQueryProcessor();
        }

        public SmsNamedValuesDictionary NamedValueDictionary
        {
            get { return namedValues; }
        }

        public QueryProcessorBase QueryProcessor { get; private set; }

        public bool Connect(string server, string userName, string password)
        {
            throw new SmsConnectionException("The SMS Provider on " + server + " could not be reached (no Configuration Manager site server here)");
        }

        public IResultObject GetInstance(string objectPath)
        {
            throw NotConnected();
        }

        public IResultObject CreateInstance(string className)
        {
            throw NotConnected();
        }

        public IResultObject CreateEmbeddedObjectInstance(string className)
        {
            throw NotConnected();
        }

        public IResultObject ExecuteMethod(string className, string methodName, Dictionary<string, object> methodParameters)
        {
            throw NotConnected();
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }

        internal static SmsException NotConnected()
        {
            return new SmsConnectionException("Not connected to an SMS Provider");
        }

        private sealed class WqlQueryProcessor : QueryProcessorBase
        {
            public override IResultObject ExecuteQuery(string query)
            {
                throw NotConnected();
            }
        }
    }

    /// <summary>An object of the SMS provider; only the provider makes them, so none exists here.</summary>
    public abstract class WqlResultObject : IResultObject
    {
        public abstract IResultObject this[string propertyName] { get; }
        public abstract string StringValue { get; set; }
        public abstract int IntegerValue { get; set; }
        public abstract long LongValue { get; set; }
        public abstract bool BooleanValue { get; set; }
        public abstract DateTime DateTimeValue { get; set; }
        public abstract string[] StringArrayValue { get; set; }
        public abstract int[] IntegerArrayValue { get; set; }
        public abstract object ObjectValue { get; set; }
        public abstract PropertyCollection Properties { get; }
        public abstract Dictionary<string, string> PropertyList { get; }
        public abstract void Get();
        public abstract void Put();
        public abstract void Delete();
        public abstract IResultObject ExecuteMethod(string methodName, Dictionary<string, object> methodParameters);
        public abstract List<IResultObject> GetArrayItems(string propertyName);
        public abstract void SetArrayItems(string propertyName, List<IResultObject> items);
        public abstract IResultObject GetSingleItem(string propertyName);
        public abstract IEnumerator<IResultObject> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract object Current { get; }
        public abstract bool MoveNext();
        public abstract void Reset();
        public abstract void Dispose();
    }
}
