/*
 * Reads the "DataCore dCenter" product out of an XML license body and exposes its runtime count,
 * feature packs, maintenance terms and support terms. The constructor stores LicenseBody first,
 * checks that the product exists, and only then fills the other properties through private helpers
 * and inherited attribute lookups. Each private helper parses LicenseBody again from scratch and
 * finds the product element under root/products/product by its name attribute, so all of them need
 * LicenseBody set beforehand. ToString builds a text summary from both cached properties and fresh
 * reads.
 */
using RALVIDOR.Base;
using RALVIDOR.Helpers;
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;

namespace RALVIDOR.Products
{
    public class dCenter : License
    {
        public int Runtimes { get; set; }
        public List<FeaturePack> FeaturePacks { get; set; }
        public string Name { get; set; }
        public bool MaintenanceDCenterAvailable { get; set; }
        public bool MaintenanceDCenterPerpetual { get; set; }
        public DateTime MaintenanceDCenterStart { get; set; }
        public DateTime MaintenanceDCenterEnd { get; set; }
        public string MaintenanceType { get; set; }
        public string MaintenanceName { get; set; }
        public bool SupportAvailable { get; set; }
        public bool SupportPerpetual { get; set; }
        public DateTime SupportStart { get; set; }
        public DateTime SupportEnd { get; set; }
        public string SupportType { get; set; }
        public string SupportName { get; set; }
        public bool IsPresent { get; set; }
        public dCenter(string licenseBody)
        {
            // LicenseBody must be set before CheckIfPresent and every later helper, since they all
            // parse it; malformed XML throws out of the constructor.
            IsPresent = false;
            LicenseBody = licenseBody;
            IsPresent = CheckIfPresent();
            // When the product is absent, every other property keeps its default: Runtimes 0,
            // FeaturePacks null, flags false and dates DateTime.MinValue.
            if (IsPresent)
            {
                // Product is filled from the same product element through the inherited attribute
                // lookup, and Name below repeats Product.Name.
                Product = new Base.Product
                {
                    Name = GetProductAttribute("name", "DataCore dCenter"),
                    Id = GetProductAttribute("uid", "DataCore dCenter"),
                    Developer = GetProductAttribute("developer", "DataCore dCenter"),
                    Partner = GetProductAttribute("partner", "DataCore dCenter")
                };

                Runtimes = GetAvailableRuntimes();
                FeaturePacks = GetFeaturePacksList();

                Name = GetProductAttribute("name", "DataCore dCenter");
                //
                // support and maintenance values 
                //
                MaintenanceDCenterAvailable = GetDcenterMaintenanceAvailable();
                MaintenanceDCenterPerpetual = GetDcenterMaintenancePerpetual();
                // Maintenance start and end are both read whatever the perpetual flag says, unlike
                // support below.
                MaintenanceDCenterStart = GetDcenterMaintenanceStartDate();
                MaintenanceDCenterEnd = GetDcenterMaintenanceEndDate();
                MaintenanceName = GetProductSubNodeAttribute("maintenance", "name", "DataCore dCenter");
                MaintenanceType = GetProductSubNodeAttribute("maintenance", "type", "DataCore dCenter");
                //
                // support values 
                //
                SupportAvailable = Boolean.Parse(GetProductSubNodeAttribute("support", "available", "DataCore dCenter"));
                SupportPerpetual = Boolean.Parse(GetProductSubNodeAttribute("support", "perpetual", "DataCore dCenter"));
                SupportName = GetProductSubNodeAttribute("support", "name", "DataCore dCenter");
                SupportType = GetProductSubNodeAttribute("support", "type", "DataCore dCenter");
                // Perpetual support reads only the start date, leaving SupportEnd at
                // DateTime.MinValue.
                if (!SupportPerpetual)
                {
                    SupportStart = GetProductSubNodeAttribute("support", "start", "DataCore dCenter").FormatedStringToDate().ToLocalTime();
                    SupportEnd = GetProductSubNodeAttribute("support", "end", "DataCore dCenter").FormatedStringToDate().ToLocalTime();
                }
                else
                {
                    SupportStart = GetProductSubNodeAttribute("support", "start", "DataCore dCenter").FormatedStringToDate().ToLocalTime();
                }
            }
        }
        private bool CheckIfPresent()
        {
            var licenseData = System.Text.Encoding.UTF8.GetBytes(LicenseBody);

            // An empty body encodes to zero bytes and yields false without parsing.
            if (licenseData.Count() != 0 && licenseData != null)
            {
                var memoryStream = new MemoryStream(licenseData);
                // XDocument.Load throws XmlException on malformed XML; nothing here catches it.
                var xmlReader = XmlReader.Create(memoryStream);
                XDocument xmldoc = XDocument.Load(xmlReader);

                // Matching on the name attribute is exact and case-sensitive; each product element
                // must carry a name attribute or Value throws NullReferenceException, and among
                // duplicates FirstOrDefault takes the first.
                var documentList = from el in xmldoc.Root.Elements("products").Elements("product") select el;
                var responseNode = documentList.Where(x => x.Attribute("name").Value.Equals("DataCore dCenter")).FirstOrDefault();

                if (responseNode != null) return true;
                else return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns 0 when the body is empty or the product is absent.
        /// </summary>
        private int GetAvailableRuntimes()
        {
            var licenseData = System.Text.Encoding.UTF8.GetBytes(LicenseBody);

            if (licenseData.Count() != 0 && licenseData != null)
            {
                var memoryStream = new MemoryStream(licenseData);
                var xmlReader = XmlReader.Create(memoryStream);
                XDocument xmldoc = XDocument.Load(xmlReader);

                var documentList = from el in xmldoc.Root.Elements("products").Elements("product") select el;
                var responseNode = documentList.Where(x => x.Attribute("name").Value.Equals("DataCore dCenter")).FirstOrDefault();

                // The runtimes element text must be an integer: "<runtimes>5</runtimes>" gives 5,
                // while a missing element throws NullReferenceException and non-numeric text
                // throws FormatException.
                if (responseNode != null) return Int32.Parse(responseNode.Element("runtimes").Value);
                else return 0;
            }
            else
            {
                return 0;
            }
        }

        private List<FeaturePack> GetFeaturePacksList()
        {
            List<FeaturePack> featuresPacks = new List<FeaturePack>();
            var bytes = System.Text.Encoding.UTF8.GetBytes(LicenseBody);

            if (bytes.Count() != 0 && bytes != null)
            {
                var memoryStream = new MemoryStream(bytes);
                var xmlReader = XmlReader.Create(memoryStream);
                XDocument xmldoc = XDocument.Load(xmlReader);

                var documentList = from el in xmldoc.Root.Elements("products").Elements("product") select el;
                var responseNode = documentList.Where(x => x.Attribute("name").Value.Equals("DataCore dCenter")).FirstOrDefault();

                if (responseNode != null)
                {
                    // No featurepacks container gives an empty list; otherwise featurepack
                    // children of every container are gathered in document order.
                    List<XElement> featurePacks = responseNode.Elements("featurepacks").ToList();
                    if (featurePacks.Count == 0) return new List<FeaturePack>();
                    foreach (var featurePack in featurePacks.Elements("featurepack").ToList())
                    {
                        FeaturePack fp = new FeaturePack();
                        // Version, releasedate, dependson and name are each required; a
                        // featurepack missing any of them throws NullReferenceException, and the
                        // values are kept as raw strings.
                        fp.Version = featurePack.Attribute("version").Value; 
                        fp.ReleaseDate = featurePack.Attribute("releasedate").Value;
                        fp.DependsOn = featurePack.Attribute("dependson").Value;
                        fp.Name = featurePack.Attribute("name").Value;
                        featuresPacks.Add(fp);
                    }
                    return featuresPacks;
                }
                else return new List<FeaturePack>();
            }
            else
            {
                return new List<FeaturePack>();
            }
        }

        private bool GetDcenterMaintenanceAvailable()
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(LicenseBody);

            if (bytes.Count() != 0 && bytes != null)
            {
                var memoryStream = new MemoryStream(bytes);
                var xmlReader = XmlReader.Create(memoryStream);
                XDocument xmldoc = XDocument.Load(xmlReader);

                var documentList = from el in xmldoc.Root.Elements("products").Elements("product") select el;
                var responseNode = documentList.Where(x => x.Attribute("name").Value.Equals("DataCore dCenter")).FirstOrDefault();

                if (responseNode != null)
                {
                    // A present product must have a maintenance element with an available
                    // attribute; the check lower-cases the value, so "TRUE" gives true and "yes"
                    // gives false.
                    var maintenance = responseNode.Element("maintenance");
                    var available = maintenance.Attribute("available").Value;
                    return available.ToLower().Equals("true");
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private bool GetDcenterMaintenancePerpetual()
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(LicenseBody);

            if (bytes.Count() != 0 && bytes != null)
            {
                var memoryStream = new MemoryStream(bytes);
                var xmlReader = XmlReader.Create(memoryStream);
                XDocument xmldoc = XDocument.Load(xmlReader);

                var documentList = from el in xmldoc.Root.Elements("products").Elements("product") select el;
                var responseNode = documentList.Where(x => x.Attribute("name").Value.Equals("DataCore dCenter")).FirstOrDefault();

                if (responseNode != null)
                {
                    var maintenance = responseNode.Element("maintenance");
                    // Same rule for the perpetual attribute: only text equal to "true" ignoring
                    // case returns true.
                    var perpetual = maintenance.Attribute("perpetual").Value;
                    return perpetual.ToLower().Equals("true");
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private DateTime GetDcenterMaintenanceStartDate()
        {
            // ToLocalTime treats a Utc or Unspecified result as UTC and converts it, while a Local
            // one passes through unchanged.
            DateTime maintenanceStartDate = GetProductSubNodeAttribute("maintenance", "start", "DataCore dCenter").FormatedStringToDate().ToLocalTime();
            return maintenanceStartDate;
        }

        private DateTime GetDcenterMaintenanceEndDate()
        {
            DateTime maintenanceEndDate = GetProductSubNodeAttribute("maintenance", "end", "DataCore dCenter").FormatedStringToDate().ToLocalTime();
            return maintenanceEndDate;
        }
        public override string ToString()
        {
            // Starts from the inherited summary and adds one line per fact; availability and dates
            // are re-read from LicenseBody, while Runtimes, the perpetual flag and FeaturePacks
            // come from the cached properties.
            string text = base.ToString();

            text += "dCenter Runtimes: " + Runtimes.ToString() + Environment.NewLine;
            text += "dCenter Maintenance Available: " + GetDcenterMaintenanceAvailable().ToString() + Environment.NewLine;
            // Perpetual maintenance prints only the start date, otherwise start and end are both
            // listed; the extra ToLocalTime leaves these values unchanged, as the helpers already
            // return local time.
            if (MaintenanceDCenterPerpetual)
            {
                text += "dCenter Maintenance: Perpetual" + Environment.NewLine;
                text += "dCenter Maintenance Start Date: " + GetDcenterMaintenanceStartDate().ToLocalTime().ToLongDateString() + Environment.NewLine;
            }
            else
            {
                text += "dCenter Maintenance Start Date: " + GetDcenterMaintenanceStartDate().ToLocalTime().ToLongDateString() + Environment.NewLine;
                text += "dCenter Maintenance End Date: " + GetDcenterMaintenanceEndDate().ToLocalTime().ToLongDateString() + Environment.NewLine;
            }

            foreach (var featurePack in FeaturePacks)
            {
                // Each pack becomes a line such as "Feature pack: Core Version: 2.1".
                text += "Feature pack: " + featurePack.Name + " Version: " + featurePack.Version + Environment.NewLine;
            }
            return text;
        }
        /// <summary>
        /// Holds one featurepack element's attributes as read, with ReleaseDate left unparsed.
        /// </summary>
        public class FeaturePack
        {
            public string Version { get; set; }
            public string ReleaseDate { get; set; }
            public string DependsOn { get; set; }
            public string Name { get; set; }
        }
    }

}
