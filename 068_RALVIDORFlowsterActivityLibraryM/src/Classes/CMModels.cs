using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes
{
    // The JSON bodies of the MIM Certificate Management REST API
    // (CertificateManagement/api/v1.0/...) the activities send and read, with the members they use.

    /// <summary>The body of a new request (POST .../requests).</summary>
    public class CMRequestBody
    {
        public List<string> datacollection { get; set; }
        public string profiletemplateuuid { get; set; }
    }

    public class CMCertificate
    {
        public string ArchivedOnCa { get; set; }
        public string CertificateType { get; set; }
        public string IsKeyHistory { get; set; }
        public string Issuer { get; set; }
        public string NotAfter { get; set; }
        public string NotBefore { get; set; }
        public string RequesterName { get; set; }
        public string SerialNumber { get; set; }
        public string Status { get; set; }
        public string TemplateCommonName { get; set; }
        public string Thumbprint { get; set; }
    }

    public class CertificateDataBody
    {
        public string TemplateCommonName { get; set; }
        public Guid CertificateId { get; set; }
        public int Flags { get; set; }
        public bool UseLocalMachineStore { get; set; }
        public string Error { get; set; }
        public string Pkcs7 { get; set; }
        public string Pfx { get; set; }
        public bool IsExternal { get; set; }
        public bool isServerGenerated { get; set; }
        public bool isPfx { get; set; }
        public bool isPkcs7 { get; set; }
        public bool isKeyHistory { get; set; }
    }

    public class ProfileTemplateBody
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Uuid { get; set; }
        public bool IsSmartcardProfileTemplate { get; set; }
        public bool IsVirtualSmartcardProfileTemplate { get; set; }
    }

    public class SmartCardBody
    {
        public string AssignedUserUuid { get; set; }
        public string Atr { get; set; }
        public string Comment { get; set; }
        public int Flags { get; set; }
        public string Middleware { get; set; }
        public string ParentSmartcardUuid { get; set; }
        public string PermanentSmartcardUuid { get; set; }
        public string PrimarySmartcardUuid { get; set; }
        public string ProfileTemplateUuid { get; set; }
        public string ProfileTemplateVersion { get; set; }
        public string SerialNumber { get; set; }
        public int Status { get; set; }
        public string Uuid { get; set; }
    }

    public class SmartCardPolicy
    {
        public string ApprovalsNeeded { get; set; }
        public string AuthorizedApprover { get; set; }
        public string AuthorizedEnrollmentAgent { get; set; }
        public string AuthorizedInitiator { get; set; }
        public string CollectComments { get; set; }
        public string CollectRequestPriority { get; set; }
        public string DefaultRequestPriority { get; set; }
        public string Documents { get; set; }
        public string Enabled { get; set; }
        public string EnrollAgentRequired { get; set; }
        public string OneTimePasswordPolicy { get; set; }
        public string Personalization { get; set; }
        public string PolicyDataCollection { get; set; }
        public string SelfServiceEnabled { get; set; }
    }
}
