using Amazon.EC2;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes
{
    /// <summary>
    /// Turns the Connection argument of the Amazon EC2 activities into the EC2 client it holds, and
    /// closes a client that was made for one activity only.
    /// </summary>
    public static class HelperAmazon
    {
        public static IAmazonEC2 CheckPersistanceConnection(object session)
        {
            // Anything else than a client gives null: the activities then output nothing and raise no error.
            return session as IAmazonEC2;
        }

        public static void CloseConnection(object session, IAmazonEC2 client)
        {
            if (!ReferenceEquals(session, client) && client != null)
                client.Dispose();
        }
    }
}
