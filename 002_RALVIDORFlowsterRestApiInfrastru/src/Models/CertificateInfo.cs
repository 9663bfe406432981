/*
 * Holds four text properties describing a certificate. Each is backed by a field that starts as an
 * empty string, so a new instance returns an empty string, not null, until a property is set.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class CertificateInfo
    {
        private string _hash = "";
        public string Hash { get { return _hash; } set { _hash = value; } }

        private string _certName = "";
        public string CertName { get { return _certName; } set { _certName = value; } }

        private string _certIssuer = "";
        public string CertIssuer { get { return _certIssuer; } set { _certIssuer = value; } }

        private string _certValid = "";
        public string CertValid { get { return _certValid; } set { _certValid = value; } }
    }
}
