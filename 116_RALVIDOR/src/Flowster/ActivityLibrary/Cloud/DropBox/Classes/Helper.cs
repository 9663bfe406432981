using System;
using Dropbox.Api;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.DropBox.Classes
{
    /// <summary>
    /// Turns the Connection argument of the Dropbox activities into a client: a live DropboxClient
    /// is used as it is; a persisted connection (the access token) gets a client of its own, which
    /// CloseConnection disposes again when the activity is done.
    /// </summary>
    public static class Helper
    {
        public static DropboxClient CheckPersistanceConnection(object session)
        {
            DropboxClient client = session as DropboxClient;
            if (client != null)
                return client;
            string accessToken = session as string;
            if (string.IsNullOrWhiteSpace(accessToken))
                throw new Exception("Please specify a valid Dropbox connection");
            return new DropboxClient(accessToken);
        }

        public static void CloseConnection(object session, DropboxClient client)
        {
            if (!(session is DropboxClient) && client != null)
                client.Dispose();
        }
    }
}
