/*
 * License is an abstract base that holds a license's id, generation date, XML body, client and
 * product. Its protected query helpers read values out of that XML body. The body is stored as
 * text, and every helper parses it again on each call. So a subclass must call setLicenseBody
 * before querying. The helpers differ on missing data: some return an empty string, and others let
 * the XML or LINQ exception reach the caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Utils;

namespace RALVIDOR.Base
{
    public abstract class License
    {
        string id = string.Empty;
        System.DateTime generationDate;
        string licenseBody = string.Empty;
        Client client = new Client();
        Product product = new Product();
        /// <summary>
        /// Fields start empty or default. licenseBody keeps its empty-string initializer because
        /// this constructor doesn't set it.
        /// </summary>
        public License()
        {
            id = string.Empty;
            generationDate = new DateTime();
            client = new Client();
            product = new Product();
        }
        public License(Client _client, Product _product, string _licenseBody,
            System.DateTime _generationDate, string _id)
        {
            setId(_id);
            setClient(_client);
            setProduct(_product);
            setLicenseBody(_licenseBody);
            setGenerationDate(_generationDate);
        }

        public string getLicenseBody() { return licenseBody; }
        public string getId() { return id; }
        public DateTime getGenerationDate() { return generationDate; }
        public Product getProduct() { return product; }
        public Client getClient() { return client; }
        protected void setLicenseBody(string value) { licenseBody = value; }

        protected void setId(string value) { id = value; }


        protected void setGenerationDate(DateTime value) { generationDate = value; }
        protected void setProduct(Product value) { product = value; }
        protected void setClient(Client value) { client = value; }
        /// <summary>
        /// The body is read as client elements under the root, each reduced to its child named
        /// nodeName. The loop keeps the last match's value, and it returns an empty string when
        /// there's no client element.
        /// </summary>
        protected string getClientInfo(string nodeName)
        {
            string value = string.Empty;
            // The body is turned into bytes with ASCII encoding, so any non-ASCII character
            // reaches the XML parser as '?'.
            foreach (XElement el in XDocument.Load(XmlReader.Create(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(getLicenseBody()))))
            .Root
            .Elements("client")
            .Select(el => el.Element(nodeName.ToString())))
            {
                value = el.Value;
            }
            return value;
        }
        /// <summary>
        /// First throws when there is no client element. A missing child or attribute also throws
        /// here, so callers get an exception rather than an empty string.
        /// </summary>
        protected string getClientInfoAttribute(string nodeName, string attribute)
        {
            return XDocument.Load(XmlReader.Create(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(getLicenseBody()))))
            .Root
            .Elements("client")
            .Select(el => el.Element(nodeName.ToString()))
            .First()
            .Attribute(attribute).Value;
        }
        /// <summary>
        /// The path walked is root, products, product, then the named child. When several products
        /// carry the child, the last product's value is returned.
        /// </summary>
        protected string getProductSubNodeInfo(string nodeName)
        {
            string value = string.Empty;
            foreach (XElement el in XDocument.Load(XmlReader.Create(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(getLicenseBody()))))
            .Root
            .Elements("products")
            .Elements("product")
            .Select(el => el.Element(nodeName.ToString())))
            {
                value = el.Value;
            }
            return value;
        }

        /// <summary>
        /// This method finds the first product whose name attribute equals productName, using a
        /// case-sensitive ordinal comparison, and reads one of its attributes. It returns an empty
        /// string for an empty body, an unknown product or a missing attribute, which lands in the
        /// catch.
        /// </summary>
        protected string getProductAttribute(string attribute, string productName)
        {
            byte[] licenseBodyBytes = System.Text.Encoding.ASCII.GetBytes(getLicenseBody());

            if (licenseBodyBytes.Count() == 0 || licenseBodyBytes == null)
                return "";

            var nodes = XDocument.Load(XmlReader.Create(new MemoryStream(licenseBodyBytes)))
                                 .Root.Elements("products").Elements("product")
                                        .Select(el => el);
            
            var node = nodes.Where(x => x.Attribute("name").Value.Equals(productName)).FirstOrDefault();
            string output;


            if (node != null)
            {
                try
                {
                    output = node.Attribute(attribute).Value;
                }
                catch
                {
                    output = "";
                }
            }
            else return "";

            return output;
        }

        /// <summary>
        /// This reads an attribute of the root element. A missing attribute throws rather than
        /// returning empty.
        /// </summary>
        protected string getLicenseAttribute(string attribute)
        {
            string Value_Attribute = string.Empty;
            return XDocument.Load(XmlReader.Create(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(getLicenseBody()))))
            .Root
            .Attribute(attribute.ToString()).Value.ToString();
        }

        /// <summary>
        /// The product is matched the same way as in getProductAttribute, and the result is an
        /// empty string only when no product matches. A missing child element or attribute throws,
        /// because there is no try here.
        /// </summary>
        protected string getProductSubNodeAttribute(string childElement, string attribute, string productName)
        {
            var node = XDocument.Load(XmlReader.Create(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(getLicenseBody()))))
                                 .Root.Elements("products").Elements("product")
                                        .Select(el => el);
            
            var productNode = node.Where(x => x.Attribute("name").Value.Equals(productName)).FirstOrDefault();

            if (productNode != null)            
                return productNode.Element(childElement).Attribute(attribute).Value;
            else return "";
        }
        /// <summary>
        /// This produces two lines, the product name and then the client name, each followed by
        /// Environment.NewLine.
        /// </summary>
        public override string ToString()
        {
            return string.Empty
                + "Product: " + getProduct().getName() + Environment.NewLine
                + "Client: " + getClient().getName() + Environment.NewLine;
        }
    }
}
