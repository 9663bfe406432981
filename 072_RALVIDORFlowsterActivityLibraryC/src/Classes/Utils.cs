using System;
using DotNetOpenAuth.OAuth2;
using Google.Apis.Authentication.OAuth2;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using Google.Apis.Drive.v2;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Classes
{
    /// <summary>
    /// The persisted form of a Google Drive connection (Connect To Googledrive with Persistable set):
    /// the client id, secret and refresh token, turned into a service by each activity.
    /// </summary>
    [Serializable]
    public class PersistanceConnection
    {
        public string authCode { get; set; }

        public string client_id { get; set; }

        public string client_secret { get; set; }
    }

    /// <summary>
    /// Turns the Connection argument of the Google Drive activities into a DriveService, and closes
    /// a service that was made from a persisted connection for one activity.
    /// </summary>
    public static class Utils
    {
        public static DriveService PersistanceConnectionCheck(object session)
        {
            DriveService service = session as DriveService;
            if (service != null)
                return service;
            PersistanceConnection connection = session as PersistanceConnection;
            if (connection == null)
                throw new Exception("Please specify a valid Googledrive connection");

            NativeApplicationClient provider = new NativeApplicationClient(GoogleAuthenticationServer.Description);
            provider.ClientIdentifier = connection.client_id;
            provider.ClientSecret = connection.client_secret;
            return new DriveService(new OAuth2Authenticator<NativeApplicationClient>(provider, client =>
            {
                IAuthorizationState state = new AuthorizationState(null) { RefreshToken = connection.authCode };
                client.RefreshToken(state);
                return state;
            }));
        }

        public static void CloseConnection(object session, DriveService service)
        {
            // A live service stays with its Connection; one built from a persisted connection holds
            // no open resources and is simply let go.
        }
    }
}
