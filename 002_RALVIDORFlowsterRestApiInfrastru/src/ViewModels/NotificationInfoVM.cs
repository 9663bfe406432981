/*
 * Holds a user id, name and domain, admin and super-admin flags, a repetition flag and a client
 * id, all as public fields.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class NotificationInfoVM
    {
        public int UserId;
        public string Username;
        public string Domain;
        public bool IsUserSuperAdmin;
        public bool IsAdmin;
        public bool IsRepetitive;
        public int ClientId;
    }
}
