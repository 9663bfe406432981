using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Classes
{
    /// <summary>
    /// The item the configuration dialog edits (stored TripleDES-encrypted as JSON in the activity's
    /// Config): item type (1 login, 3 card, 4 identity), the common fields, the fields of each type
    /// and the files to attach.
    /// </summary>
    public class BitwardenConfiguration
    {
        public int ItemType { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public string FolderId { get; set; }
        public string OrganizationId { get; set; }
        public bool Favorite { get; set; }

        public string Username { get; set; }
        public string LoginPassword { get; set; }
        public string Totp { get; set; }
        public List<string> Uris { get; set; }

        public string CardholderName { get; set; }
        public string CardNumber { get; set; }
        public string CardBrand { get; set; }
        public string ExpMonth { get; set; }
        public string ExpYear { get; set; }
        public string CardCode { get; set; }

        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public string IdentityEmail { get; set; }
        public string Phone { get; set; }
        public string IdentityUsername { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Ssn { get; set; }
        public string PassportNumber { get; set; }
        public string LicenseNumber { get; set; }

        public List<BitwardenAttachmentConfig> Attachments { get; set; }
    }

    /// <summary>A file to attach: a path on the agent, or its content in Base64 with a file name.</summary>
    public class BitwardenAttachmentConfig
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FileData { get; set; }
    }
}
