using System;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService;
using RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes
{
    /// <summary>
    /// The persisted form of a Salesforce connection (Connect To Salesforce with Persistable set):
    /// the user name and the password with the security token appended.
    /// </summary>
    [Serializable]
    public class PersistanceConnection
    {
        public string username { get; set; }

        public string passwordPlusSecurityToken { get; set; }
    }
}

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud
{
    // In the Cloud namespace itself, so that the activities' unqualified Utils binds here before
    // the RALVIDOR.Utils namespace.
    /// <summary>
    /// Turns the Connection argument of the Salesforce activities into a logged-in SforceService:
    /// a live binding is used as it is; a persisted connection logs in for the one activity, and
    /// CloseConnection logs that session out again.
    /// </summary>
    public static class Utils
    {
        public static SforceService PersistanceConnectionCheck(object session)
        {
            SforceService service = session as SforceService;
            if (service != null)
                return service;
            PersistanceConnection connection = session as PersistanceConnection;
            if (connection == null)
                throw new Exception("Please specify a valid Salesforce connection");

            service = new SforceService();
            LoginResult lr = service.login(connection.username, connection.passwordPlusSecurityToken);
            service.Url = lr.serverUrl;
            service.SessionHeaderValue = new SessionHeader();
            service.SessionHeaderValue.sessionId = lr.sessionId;
            return service;
        }

        public static void CloseConnection(object session, SforceService service)
        {
            if (session is PersistanceConnection && service != null)
                service.logout();
        }
    }
}
