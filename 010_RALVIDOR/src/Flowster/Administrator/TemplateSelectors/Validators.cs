using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.TemplateSelectors
{
    /// <summary>Accepts an IP address (v4 dotted or v6).</summary>
    public class IPValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            IPAddress address;
            string text = value as string;
            return !string.IsNullOrWhiteSpace(text) && IPAddress.TryParse(text.Trim(), out address)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "Not a valid IP address.");
        }
    }

    /// <summary>Accepts an IP address or a host name.</summary>
    public class IPValidatorOrHost : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string text = (value as string ?? string.Empty).Trim();
            return text.Length > 0 && Uri.CheckHostName(text) != UriHostNameType.Unknown
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "Not a valid IP address or host name.");
        }
    }

    /// <summary>Accepts a service endpoint: an absolute address with a host, such as http://host:port/path.</summary>
    public class EndpointValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            Uri endpoint;
            string text = (value as string ?? string.Empty).Trim();
            return Uri.TryCreate(text, UriKind.Absolute, out endpoint) && !string.IsNullOrEmpty(endpoint.Host)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "Not a valid endpoint address.");
        }
    }

    /// <summary>Accepts a rooted path: a network share (\\server\share\...) or a local path.</summary>
    public class PathValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string text = (value as string ?? string.Empty).Trim();
            bool valid = text.Length > 0 && text.IndexOfAny(Path.GetInvalidPathChars()) < 0 && Path.IsPathRooted(text);
            return valid ? ValidationResult.ValidResult : new ValidationResult(false, "Not a valid path.");
        }
    }
}
