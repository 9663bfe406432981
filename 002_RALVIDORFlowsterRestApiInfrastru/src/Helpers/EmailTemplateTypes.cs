/*
 * String constants naming email templates. Each approval kind has a plain name and a matching name
 * ending in _user, for example approval_request and approval_request_user.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Helpers
{
    public static class EmailTemplateTypes
    {
        public const string ApprovalRequest = "approval_request";
        public const string ApprovalRequestUser = "approval_request_user";
        public const string ApprovalActivity = "approval_activity";
        public const string ApprovalActivityUser = "approval_activity_user";
        public const string ApprovalActivityWithValues = "approval_activity_with_values";
        public const string ApprovalActivityWithValuesUser = "approval_activity_with_values_user";
    }
}
