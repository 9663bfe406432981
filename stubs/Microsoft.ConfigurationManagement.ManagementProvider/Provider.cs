// Stand-in for the Configuration Manager management provider: the result-object interface, the
// provider's exception and the named-values dictionary the SCCM activities use. No site server can
// be had here; see AdminUI.WqlQueryEngine for the connection.
using System;
using System.Collections.Generic;

namespace Microsoft.ConfigurationManagement.ManagementProvider
{
    public class SmsException : Exception
    {
        public SmsException(string message) : base(message) { }

        public SmsException(string message, Exception inner) : base(message, inner) { }

        /// <summary>The provider's description of the error.</summary>
        public string Details
        {
            get { return Message; }
        }
    }

    public class SmsConnectionException : SmsException
    {
        public SmsConnectionException(string message) : base(message) { }
    }

    public class SmsNamedValuesDictionary : Dictionary<string, object>
    {
    }

    public class SmsQueryException : SmsException
    {
        public SmsQueryException(string message) : base(message) { }
    }
}

namespace Microsoft.ConfigurationManagement.ManagementProvider
{
    /// <summary>
    /// An object (or a property of one, or a query's result list, enumerated as its objects) of
    /// the SMS provider.
    /// </summary>
    public interface IResultObject : IDisposable, IEnumerable<IResultObject>, System.Collections.IEnumerator
    {
        IResultObject this[string propertyName] { get; }

        string StringValue { get; set; }
        int IntegerValue { get; set; }
        long LongValue { get; set; }
        bool BooleanValue { get; set; }
        DateTime DateTimeValue { get; set; }
        string[] StringArrayValue { get; set; }
        int[] IntegerArrayValue { get; set; }
        object ObjectValue { get; set; }

        PropertyCollection Properties { get; }
        Dictionary<string, string> PropertyList { get; }

        void Get();
        void Put();
        void Delete();
        IResultObject ExecuteMethod(string methodName, Dictionary<string, object> methodParameters);
        List<IResultObject> GetArrayItems(string propertyName);
        void SetArrayItems(string propertyName, List<IResultObject> items);
        IResultObject GetSingleItem(string propertyName);
    }

    /// <summary>The property names of an object.</summary>
    public class PropertyCollection
    {
        public PropertyCollection(IEnumerable<string> names)
        {
            PropertyNames = new List<string>(names);
        }

        public List<string> PropertyNames { get; private set; }
    }

    public abstract class QueryProcessorBase
    {
        public abstract IResultObject ExecuteQuery(string query);
    }
}
