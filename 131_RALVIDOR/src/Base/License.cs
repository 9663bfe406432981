using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Base
{
    /// <summary>
    /// A licence read from its XML body (a root element with client and products/product entries);
    /// the product licences (FlowsterLicense, dCenter) read their values through the Get* readers.
    /// </summary>
    public abstract class License
    {
        public string Id { get; set; } = string.Empty;
        public DateTime GenerationDate { get; set; }
        public string LicenseBody { get; set; } = string.Empty;
        public Client Client { get; set; }
        public Product Product { get; set; }

        protected License()
        {
        }

        protected License(string id, DateTime generationDate, string licenseBody, Client client, Product product)
        {
            Id = id;
            GenerationDate = generationDate;
            LicenseBody = licenseBody;
            Client = client;
            Product = product;
        }

        private XElement Root()
        {
            return XDocument.Load(XmlReader.Create(new MemoryStream(Encoding.ASCII.GetBytes(LicenseBody ?? string.Empty)))).Root;
        }

        private XElement ProductNode(string productName)
        {
            return Root().Elements("products").Elements("product").FirstOrDefault(x => (string)x.Attribute("name") == productName);
        }

        /// <summary>The text of a client element; empty when there is none.</summary>
        protected string GetClientInfo(string nodeName)
        {
            return Root().Elements("client").Select(el => el.Element(nodeName)).LastOrDefault(el => el != null)?.Value ?? string.Empty;
        }

        protected string GetClientInfoAttribute(string nodeName, string attribute)
        {
            return Root().Elements("client").Select(el => el.Element(nodeName)).First().Attribute(attribute).Value;
        }

        /// <summary>An attribute of a named product; empty for an empty body, an unknown product or
        /// a missing attribute.</summary>
        protected string GetProductAttribute(string attribute, string productName)
        {
            if (string.IsNullOrEmpty(LicenseBody))
                return string.Empty;
            return (string)ProductNode(productName)?.Attribute(attribute) ?? string.Empty;
        }

        protected string GetLicenseAttribute(string attribute)
        {
            return Root().Attribute(attribute).Value;
        }

        /// <summary>An attribute of a child element of a named product; empty for an unknown
        /// product.</summary>
        protected string GetProductSubNodeAttribute(string childElement, string attribute, string productName)
        {
            XElement product = ProductNode(productName);
            return product == null ? string.Empty : product.Element(childElement).Attribute(attribute).Value;
        }

        public override string ToString()
        {
            return "Product: " + Product?.Name + Environment.NewLine + "Client: " + Client?.Name + Environment.NewLine;
        }
    }
}
