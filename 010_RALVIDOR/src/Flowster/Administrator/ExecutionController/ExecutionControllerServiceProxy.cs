// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Net.NetworkInformation;
using System.ServiceModel.Discovery;
using System.Web;
using System.Windows;
namespace RALVIDOR.Flowster.Administrator.ExecutionController {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportingSortColumn", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public enum ReportingSortColumn : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoSort = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ASCName = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ASCExecBy = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ASCExecAt = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ASCDuration = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DESCName = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DESCExecBy = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DESCExecAt = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DESCDuration = 8,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RuntimeType", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionAgent.Classes")]
    public enum RuntimeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unset = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DCenter = 2,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SETTING", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.Classes")]
    public enum SETTING : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LDAP = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INSTALLPATH = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuperAdmin = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InstallDate = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseBody = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserPortalUrl = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyAdminEmail = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLCertName = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLCommunication = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLStoreName = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLStoreLocation = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLThumbprint = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_fromAddress = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_host = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_port = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_username = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_password = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_ssl = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_system = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLClientStoreName = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLClientStoreLocation = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSLClientThumbprint = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HttpsPort = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkShare = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlatformDebugMode = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        dCenterEncData = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShowWebserviceHost = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyWfFail = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyWfSuccess = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyWfApproval = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyWfSchedule = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequiredActiveVotesCount = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HighAvailability = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_type = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_ews_url = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_ews_url_read = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_user_read = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_password_read = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_type_read = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_host_imap_read = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_port_imap_read = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_ssl_imap_read = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_username_imap_read = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_password_imap_read = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_exchange_version_send = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        email_exchange_version_read = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CentralShare = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        tenantAccentColor = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        clearLogs = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        xValueLogs = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        xOptionLogs = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        lastDeleteLogs = 51,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VoteType", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionAgent.Classes")]
    public enum VoteType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        yes = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        no = 1,
    }
    
    
}
