/*
 * Declares a single enum whose members serve as setting keys; none has an explicit value, so each
 * gets the next integer from zero in declaration order.
 */
namespace PlatformHealth.LoggingService.Classes
{
    public enum SETTING
    {
        /// <summary>
        /// LDAP is the first member, so its value is 0; inserting or reordering members above any
        /// entry shifts that entry's number.
        /// </summary>
        LDAP,
        INSTALLPATH,
        SuperAdmin,
        InstallDate,
        LicenseBody,
        UserPortalUrl,
        NotifyAdminEmail,
        SSLCertName,
        SSLCommunication,
        SSLStoreName,
        SSLStoreLocation,
        SSLThumbprint,
        email_fromAddress,
        email_host,
        email_port,
        email_username,
        email_password,
        email_ssl,
        email_system,
        SSLClientStoreName,
        SSLClientStoreLocation,
        SSLClientThumbprint,
        HttpsPort,
        NetworkShare,
        PlatformDebugMode,
        dCenterEncData,
        ShowWebserviceHost,
        NotifyWfFail,
        NotifyWfSuccess,
        NotifyWfApproval,
        NotifyWfSchedule,
        RequiredActiveVotesCount,
        HighAvailability,
        email_type,
        email_ews_url,
        email_ews_url_read,
        email_user_read,
        email_password_read,
        email_type_read,
        email_host_imap_read,
        email_port_imap_read,
        email_ssl_imap_read,
        email_username_imap_read,
        email_password_imap_read,
        email_exchange_version_send,
        email_exchange_version_read,
        /// <summary>
        /// CentralShare is the 47th member, so its value is 46; a new member added after it takes
        /// 47 and leaves all earlier values unchanged.
        /// </summary>
        CentralShare
    }
}
