using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Base
{
    /// <summary>
    /// A product licence read from its XML body: a root with id and generationdate attributes,
    /// client elements (id, name, vat, dashboard) and products/product elements (attributes such as
    /// name, version, uid; child elements such as subscription, maintenance, support, tasks).
    /// </summary>
    public abstract class License
    {
        public string Id { get; set; }
        public DateTime GenerationDate { get; set; }
        public string LicenseBody { get; set; }
        public Client Client { get; set; }
        public Product Product { get; set; }

        protected License()
        {
            Id = string.Empty;
            LicenseBody = string.Empty;
            Client = new Client();
            Product = new Product();
        }

        protected License(string id, DateTime generationDate, string licenseBody, Client client, Product product)
        {
            Id = id;
            GenerationDate = generationDate;
            LicenseBody = licenseBody;
            Client = client;
            Product = product;
        }

        XElement Root()
        {
            return XDocument.Load(XmlReader.Create(new MemoryStream(Encoding.ASCII.GetBytes(LicenseBody ?? string.Empty)))).Root;
        }

        XElement ProductNode(string productName)
        {
            return Root().Elements("products").Elements("product").FirstOrDefault(p => (string)p.Attribute("name") == productName);
        }

        /// <summary>The named child of the last client element; "" when there is no client.</summary>
        protected string GetClientInfo(string nodeName)
        {
            string value = string.Empty;
            foreach (XElement element in Root().Elements("client").Select(c => c.Element(nodeName)))
                value = element.Value;
            return value;
        }

        /// <summary>An attribute of the named child of the first client element.</summary>
        protected string GetClientInfoAttribute(string nodeName, string attribute)
        {
            return Root().Elements("client").Select(c => c.Element(nodeName)).First().Attribute(attribute).Value;
        }

        /// <summary>An attribute of the named product; "" for an empty body, an unknown product or a missing attribute.</summary>
        protected string GetProductAttribute(string attribute, string productName)
        {
            if (string.IsNullOrEmpty(LicenseBody))
                return "";
            return (string)ProductNode(productName)?.Attribute(attribute) ?? "";
        }

        /// <summary>An attribute of a child element of the named product; "" when there is no such product.</summary>
        protected string GetProductSubNodeAttribute(string childElement, string attribute, string productName)
        {
            XElement product = ProductNode(productName);
            return product == null ? "" : product.Element(childElement).Attribute(attribute).Value;
        }

        /// <summary>An attribute of the licence root.</summary>
        protected string GetLicenseAttribute(string attribute)
        {
            return Root().Attribute(attribute).Value;
        }

        public override string ToString()
        {
            return "Product: " + Product?.Name + Environment.NewLine
                + "Client: " + Client?.Name + Environment.NewLine;
        }
    }

    public class Client
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Vat { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
    }

    public class Product
    {
        public string Name { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string ReleaseDate { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;
        public string Developer { get; set; } = string.Empty;
        public string Partner { get; set; } = string.Empty;
        public string LicenseType { get; set; } = string.Empty;
    }
}
