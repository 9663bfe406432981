namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportingSortColumn", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataCont" +
        "racts")]
    public enum ReportingSortColumn : int {
        
        [System.Runtime.Serialization.EnumMember()]
        NoSort = 0,
        
        [System.Runtime.Serialization.EnumMember()]
        ASCName = 1,
        
        [System.Runtime.Serialization.EnumMember()]
        ASCExecBy = 2,
        
        [System.Runtime.Serialization.EnumMember()]
        ASCExecAt = 3,
        
        [System.Runtime.Serialization.EnumMember()]
        ASCDuration = 4,
        
        [System.Runtime.Serialization.EnumMember()]
        DESCName = 5,
        
        [System.Runtime.Serialization.EnumMember()]
        DESCExecBy = 6,
        
        [System.Runtime.Serialization.EnumMember()]
        DESCExecAt = 7,
        
        [System.Runtime.Serialization.EnumMember()]
        DESCDuration = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SETTING", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.Cla" +
        "sses")]
    public enum SETTING : int {
        
        [System.Runtime.Serialization.EnumMember()]
        LDAP = 0,
        
        [System.Runtime.Serialization.EnumMember()]
        INSTALLPATH = 1,
        
        [System.Runtime.Serialization.EnumMember()]
        SuperAdmin = 2,
        
        [System.Runtime.Serialization.EnumMember()]
        InstallDate = 3,
        
        [System.Runtime.Serialization.EnumMember()]
        LicenseBody = 4,
        
        [System.Runtime.Serialization.EnumMember()]
        UserPortalUrl = 5,
        
        [System.Runtime.Serialization.EnumMember()]
        NotifyAdminEmail = 6,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLCertName = 7,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLCommunication = 8,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLStoreName = 9,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLStoreLocation = 10,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLThumbprint = 11,
        
        [System.Runtime.Serialization.EnumMember()]
        email_fromAddress = 12,
        
        [System.Runtime.Serialization.EnumMember()]
        email_host = 13,
        
        [System.Runtime.Serialization.EnumMember()]
        email_port = 14,
        
        [System.Runtime.Serialization.EnumMember()]
        email_username = 15,
        
        [System.Runtime.Serialization.EnumMember()]
        email_password = 16,
        
        [System.Runtime.Serialization.EnumMember()]
        email_ssl = 17,
        
        [System.Runtime.Serialization.EnumMember()]
        email_system = 18,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLClientStoreName = 19,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLClientStoreLocation = 20,
        
        [System.Runtime.Serialization.EnumMember()]
        SSLClientThumbprint = 21,
        
        [System.Runtime.Serialization.EnumMember()]
        HttpsPort = 22,
        
        [System.Runtime.Serialization.EnumMember()]
        NetworkShare = 23,
        
        [System.Runtime.Serialization.EnumMember()]
        PlatformDebugMode = 24,
        
        [System.Runtime.Serialization.EnumMember()]
        dCenterEncData = 25,
        
        [System.Runtime.Serialization.EnumMember()]
        ShowWebserviceHost = 26,
        
        [System.Runtime.Serialization.EnumMember()]
        NotifyWfFail = 27,
        
        [System.Runtime.Serialization.EnumMember()]
        NotifyWfSuccess = 28,
        
        [System.Runtime.Serialization.EnumMember()]
        NotifyWfApproval = 29,
        
        [System.Runtime.Serialization.EnumMember()]
        NotifyWfSchedule = 30,
        
        [System.Runtime.Serialization.EnumMember()]
        RequiredActiveVotesCount = 31,
        
        [System.Runtime.Serialization.EnumMember()]
        HighAvailability = 32,
        
        [System.Runtime.Serialization.EnumMember()]
        email_type = 33,
        
        [System.Runtime.Serialization.EnumMember()]
        email_ews_url = 34,
        
        [System.Runtime.Serialization.EnumMember()]
        email_ews_url_read = 35,
        
        [System.Runtime.Serialization.EnumMember()]
        email_user_read = 36,
        
        [System.Runtime.Serialization.EnumMember()]
        email_password_read = 37,
        
        [System.Runtime.Serialization.EnumMember()]
        email_type_read = 38,
        
        [System.Runtime.Serialization.EnumMember()]
        email_host_imap_read = 39,
        
        [System.Runtime.Serialization.EnumMember()]
        email_port_imap_read = 40,
        
        [System.Runtime.Serialization.EnumMember()]
        email_ssl_imap_read = 41,
        
        [System.Runtime.Serialization.EnumMember()]
        email_username_imap_read = 42,
        
        [System.Runtime.Serialization.EnumMember()]
        email_password_imap_read = 43,
        
        [System.Runtime.Serialization.EnumMember()]
        email_exchange_version_send = 44,
        
        [System.Runtime.Serialization.EnumMember()]
        email_exchange_version_read = 45,
        
        [System.Runtime.Serialization.EnumMember()]
        CentralShare = 46,
        
        [System.Runtime.Serialization.EnumMember()]
        tenantAccentColor = 47,
        
        [System.Runtime.Serialization.EnumMember()]
        clearLogs = 48,
        
        [System.Runtime.Serialization.EnumMember()]
        xValueLogs = 49,
        
        [System.Runtime.Serialization.EnumMember()]
        xOptionLogs = 50,
        
        [System.Runtime.Serialization.EnumMember()]
        lastDeleteLogs = 51,
        
        [System.Runtime.Serialization.EnumMember()]
        hideLogout = 52,
    }
}
