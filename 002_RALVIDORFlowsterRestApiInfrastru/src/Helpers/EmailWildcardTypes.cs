/*
 * Snake_case wildcard names kept as constants, so that every place building or filling email text
 * spells them the same way.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Helpers
{
    public static class EmailWildcardTypes
    {
        public const string UserName = "user_name";
        public const string TimestampName = "timestamp_name";
        public const string RestApi = "rest_api";
        public const string Encrypted = "encrypted";
        public const string SubmittedAt = "submitted_at";
        public const string Submitter = "submitter";
        public const string SubmitterIp = "submitter_ip";
        public const string Parameters = "parameters";
    }
}
