// The SOAP client of the Salesforce partner API (the web reference SForceService, whose generated
// file is not in the repository): the operations the activities call, sent as document/literal
// SOAP requests to the partner endpoint.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService
{
    [WebServiceBinding(Name = "SoapBinding", Namespace = "urn:partner.soap.sforce.com")]
    public class SforceService : SoapHttpClientProtocol
    {
        private const string Ns = "urn:partner.soap.sforce.com";

        /// <summary>The login endpoint; login answers with the server URL of the later calls.</summary>
        public static string LoginUrl = "https://login.salesforce.com/services/Soap/u/20.0";

        public SessionHeader SessionHeaderValue;

        public SforceService()
        {
            Url = LoginUrl;
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public LoginResult login(string username, string password)
        {
            return (LoginResult)Invoke("login", new object[] { username, password })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public QueryResult query(string queryString)
        {
            return (QueryResult)Invoke("query", new object[] { queryString })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result", IsNullable = true)]
        public sObject[] retrieve(string fieldList, string sObjectType, [XmlElement("ids")] string[] ids)
        {
            return (sObject[])Invoke("retrieve", new object[] { fieldList, sObjectType, ids })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public SaveResult[] create([XmlElement("sObjects")] sObject[] sObjects)
        {
            return (SaveResult[])Invoke("create", new object[] { sObjects })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public DeleteResult[] delete([XmlElement("ids")] string[] ids)
        {
            return (DeleteResult[])Invoke("delete", new object[] { ids })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public DescribeGlobalResult describeGlobal()
        {
            return (DescribeGlobalResult)Invoke("describeGlobal", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public GetUserInfoResult getUserInfo()
        {
            return (GetUserInfoResult)Invoke("getUserInfo", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public SetPasswordResult setPassword(string userId, string password)
        {
            return (SetPasswordResult)Invoke("setPassword", new object[] { userId, password })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void logout()
        {
            Invoke("logout", new object[0]);
        }
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    [XmlRoot(Namespace = "urn:partner.soap.sforce.com", IsNullable = false)]
    public class SessionHeader : SoapHeader
    {
        public string sessionId;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class LoginResult
    {
        public string serverUrl;
        public string sessionId;
        public string userId;
        public GetUserInfoResult userInfo;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class GetUserInfoResult
    {
        public bool accessibilityMode;
        public string currencySymbol;
        public string organizationId;
        public string organizationName;
        public string profileId;
        public string userEmail;
        public string userFullName;
        public string userId;
        public string userLanguage;
        public string userName;
        public string userType;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class QueryResult
    {
        public bool done;
        [XmlElement(IsNullable = true)]
        public string queryLocator;
        [XmlElement("records", IsNullable = true)]
        public sObject[] records;
        public int size;
    }

    [XmlType(Namespace = "urn:sobject.partner.soap.sforce.com")]
    public class sObject
    {
        public string type;
        [XmlElement(IsNullable = true)]
        public string Id;
        [XmlAnyElement]
        public XmlElement[] Any;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class Error
    {
        public string message;
        public string statusCode;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class SaveResult
    {
        [XmlElement("errors")]
        public Error[] errors;
        [XmlElement(IsNullable = true)]
        public string id;
        public bool success;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class DeleteResult
    {
        [XmlElement("errors")]
        public Error[] errors;
        [XmlElement(IsNullable = true)]
        public string id;
        public bool success;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class SetPasswordResult
    {
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class DescribeGlobalResult
    {
        public string encoding;
        public int maxBatchSize;
        [XmlElement("sobjects")]
        public DescribeGlobalSObjectResult[] sobjects;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class DescribeGlobalSObjectResult
    {
        public string label;
        public string name;
        public bool updateable;
    }
}
