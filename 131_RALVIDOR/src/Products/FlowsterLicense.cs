/*
 * Holds one product's license terms on top of the License base class: usage limits, maintenance,
 * support and subscription periods, and the install date used for the trial. The constructor that
 * takes a license body reads every value through the base class's attribute lookups, converting
 * dates to local time and flags with Boolean.Parse; another constructor takes the values directly.
 * GetStatus compares the stored dates with the current time, returns a numeric state and lowers
 * the limits when the license is missing or out of its period. ToString appends these terms to the
 * base description.
 */
using RALVIDOR.Base;
using RALVIDOR.Helpers;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Products
{
    public class FlowsterLicense : License
    {
        /// <summary>
        /// The limits have private setters, so only the constructors and GetStatus change them.
        /// </summary>
        public int MaxWorkflows { get; private set; }
        public int MaxExecutionAgents { get; private set; }
        public int MaxTenants { get; private set; }

        public bool MaintenanceAvailable { get; set; }
        public bool MaintenancePerpetual { get; set; }
        public DateTime MaintenanceStart { get; set; }
        public DateTime MaintenanceEnd { get; set; }
        public string MaintenanceType { get; set; }
        public string MaintenanceName { get; set; }

        public bool SupportAvailable { get; set; }
        public bool SupportPerpetual { get; set; }
        public DateTime SupportStart { get; set; }
        public DateTime SupportEnd { get; set; }
        public string SupportType { get; set; }
        public string SupportName { get; set; }

        /// <summary>
        /// When SubscriptionPerpetual is true only the start date matters; the parsing constructor
        /// leaves SubscriptionEnd at default(DateTime).
        /// </summary>
        public bool SubscriptionPerpetual { get; set; }
        public DateTime SubscriptionStart { get; set; }
        public DateTime SubscriptionEnd { get; set; }

        /// <summary>
        /// GetStatus compares this against one month before now when there is no license body.
        /// </summary>
        public DateTime InstallDate { get; set; }

        /// <summary>
        /// Perpetual periods print only their start date, while fixed periods print both start and
        /// end. Dates appear in the local long date format, and the support terms are not printed.
        /// </summary>
        public override string ToString()
        {
            string info = base.ToString();
            if (this.SubscriptionPerpetual)
            {
                info = info + "Subscription: Perpetual" + Environment.NewLine;
                info = info + "Subscription Start Date: " + this.SubscriptionStart.ToLocalTime().ToLongDateString() + Environment.NewLine;
            }
            else
            {
                info = info + "Subscription Start Date: " + this.SubscriptionStart.ToLocalTime().ToLongDateString() + Environment.NewLine;
                info = info + "Subscription End Date: " + this.SubscriptionEnd.ToLocalTime().ToLongDateString() + Environment.NewLine;
            }
            info = info + "Maintenance Available: " + this.MaintenanceAvailable.ToString() + Environment.NewLine;
            if (this.MaintenancePerpetual)
            {
                info = info + "Maintenance: Perpetual" + Environment.NewLine;
                info = info + "Maintenance Start Date: " + this.MaintenanceStart.ToLocalTime().ToLongDateString() + Environment.NewLine;
            }
            else
            {                
                info = info + "Maintenance Start Date: " + this.MaintenanceStart.ToLocalTime().ToLongDateString() + Environment.NewLine;
                info = info + "Maintenance End Date: " + this.MaintenanceEnd.ToLocalTime().ToLongDateString() + Environment.NewLine;
            }                        
            info = info + "Tasks - Max Allowed Tasks: " + this.MaxWorkflows.ToString() + Environment.NewLine;
            info = info + "Tasks - Max Execution Agents: " + this.MaxExecutionAgents.ToString() + Environment.NewLine;
            info = info + "Tasks  - Max Tenants:" + this.MaxTenants.ToString() + Environment.NewLine;
            return info;
        }

        

        /// <summary>
        /// Filled only by the license-body constructor, with one extra product object built from
        /// the same body, even when that body is empty.
        /// </summary>
        public List<object> OtherProducts = new List<object>();
        /// <summary>
        /// Limits in place before any license is read: no workflows, no agents and a single tenant.
        /// </summary>
        public FlowsterLicense()
        {
            MaxWorkflows = 0;
            MaxExecutionAgents = 0;
            MaxTenants = 1;
        }
       
        /// <summary>
        /// Takes the terms as already-parsed values with no date conversion, and hands identity,
        /// body, client and product to the base constructor.
        /// </summary>
        public FlowsterLicense(Client client, Product product, string id, string licenseBody, DateTime generationDate, DateTime subscriptionStart, DateTime subscriptionEnd, bool subscriptionPerpetual, bool maintenanceAvailable, DateTime maintenanceStart, DateTime maintenanceEnd, bool maintenancePerpetual, int maxWorkflows, int maxExecutionAgents, int maxTenants, DateTime installDate):base(id, generationDate, licenseBody, client, product)
        {
            MaintenanceAvailable = maintenanceAvailable;
            MaintenancePerpetual = maintenancePerpetual;
            MaintenanceEnd = maintenanceEnd;
            MaintenanceStart = maintenanceStart;
            MaxWorkflows = maxWorkflows;
            MaxExecutionAgents = maxExecutionAgents;
            MaxTenants = maxTenants;
            SubscriptionStart = subscriptionStart;
            SubscriptionEnd = subscriptionEnd;
            SubscriptionPerpetual = subscriptionPerpetual;

        }

        /// <summary>
        /// With a null or empty body only InstallDate and OtherProducts are set, so everything else
        /// keeps its default and GetStatus treats the license as absent. Otherwise each value is
        /// read from the body. A flag that is missing, or is not "true" or "false", makes
        /// Boolean.Parse throw, and that exception leaves the constructor.
        /// </summary>
        public FlowsterLicense(string licenseBody, DateTime installDate)
        {
            OtherProducts.Add(new dCenter(licenseBody));
            InstallDate = installDate;
            if (!String.IsNullOrEmpty(licenseBody))
            {
                LicenseBody = licenseBody;
                // Client identity and dashboard credentials are read from the client section of
                // the body.
                var client = new Client() { Id = GetClientInfo("id"), Name = GetClientInfo("name"), Vat = GetClientInfo("vat"), Username=GetClientInfoAttribute("dashboard", "username"), Password=GetClientInfoAttribute("dashboard", "password") ,Url = GetClientInfo("dashboard")};
                var product = new Product()
                {
                    Name = GetProductAttribute("name", "Flowster"),
                    Version = GetProductAttribute("version", "Flowster"),
                    ReleaseDate = GetProductAttribute("releasedate", "Flowster"),
                    Id = GetProductAttribute("uid", "Flowster"),
                    Developer = GetProductAttribute("developer", "Flowster"),
                    Partner = GetProductAttribute("partner", "Flowster"),
                    LicenseType = GetProductAttribute("licensetype", "Flowster")
                };

                var Id = GetLicenseAttribute("id");
                // Each date goes through Date.FormatedStringToDate and is then converted to local
                // time, so every stored date is local.
                var generationDate = Date.FormatedStringToDate(GetLicenseAttribute("generationdate")).ToLocalTime();
                bool subscriptionPerpetual = Boolean.Parse(GetProductSubNodeAttribute("subscription", "perpetual", "Flowster"));
                DateTime subscriptionStart = default(DateTime);
                DateTime subscriptionEnd = default(DateTime);


                // For a perpetual subscription the end date is not read and stays
                // default(DateTime); the start date is read in both branches.
                if (!subscriptionPerpetual)
                {
                    subscriptionStart = Date.FormatedStringToDate(GetProductSubNodeAttribute("subscription", "start", "Flowster")).ToLocalTime();
                    subscriptionEnd = Date.FormatedStringToDate(GetProductSubNodeAttribute("subscription", "end", "Flowster")).ToLocalTime();
                }
                else
                {
                    subscriptionStart = Date.FormatedStringToDate(GetProductSubNodeAttribute("subscription", "start", "Flowster")).ToLocalTime();
                }
                


                // Maintenance and support follow the same pattern: both flags are required, and
                // the end date is read only when the period is not perpetual.
                var maintenanceAvailable = Boolean.Parse(GetProductSubNodeAttribute("maintenance", "available", "Flowster"));
                var maintenancePerpetual = Boolean.Parse(GetProductSubNodeAttribute("maintenance", "perpetual", "Flowster"));
                this.MaintenanceName = GetProductSubNodeAttribute("maintenance", "name", "Flowster");
                this.MaintenanceType = GetProductSubNodeAttribute("maintenance", "type", "Flowster");
                DateTime maintenanceStart = default(DateTime);
                DateTime maintenanceEnd = default(DateTime);

                if (!maintenancePerpetual)
                {
                    maintenanceStart = Date.FormatedStringToDate(GetProductSubNodeAttribute("maintenance", "start", "Flowster")).ToLocalTime();
                    maintenanceEnd = Date.FormatedStringToDate(GetProductSubNodeAttribute("maintenance", "end", "Flowster")).ToLocalTime();
                }
                else
                {
                    maintenanceStart = Date.FormatedStringToDate(GetProductSubNodeAttribute("maintenance", "start", "Flowster")).ToLocalTime();
                }
                // Support values go straight into the properties, while maintenance values are
                // kept in locals and assigned at the end.
                this.SupportAvailable = Boolean.Parse(GetProductSubNodeAttribute("support", "available", "Flowster"));
                this.SupportPerpetual = Boolean.Parse(GetProductSubNodeAttribute("support", "perpetual", "Flowster"));
                this.SupportName = GetProductSubNodeAttribute("support", "name", "Flowster");
                this.SupportType = GetProductSubNodeAttribute("support", "type", "Flowster");
                if (!this.SupportPerpetual)
                {
                    this.SupportStart = Date.FormatedStringToDate(GetProductSubNodeAttribute("support", "start", "Flowster")).ToLocalTime();
                    this.SupportEnd = Date.FormatedStringToDate(GetProductSubNodeAttribute("support", "end", "Flowster")).ToLocalTime();
                }
                else
                {
                    this.SupportStart = Date.FormatedStringToDate(GetProductSubNodeAttribute("support", "start", "Flowster")).ToLocalTime();
                }

                
                // A missing limit attribute becomes 0, since Convert.ToInt32 returns 0 for a null
                // string; non-numeric text throws FormatException.
                var maxWorkflows = Convert.ToInt32(GetProductSubNodeAttribute("tasks", "maxworkflows", "Flowster"));
                var maxExecutionAgents = Convert.ToInt32(GetProductSubNodeAttribute("agents", "maxexecutionagents", "Flowster"));
                // The tenant limit is optional: any failure reading or converting it falls back to
                // 1 instead of failing the whole license.
                int maxTenants = 1;
                try
                {
                    maxTenants = Convert.ToInt32(GetProductSubNodeAttribute("tenants", "max", "Flowster"));
                }
                catch
                {
                    maxTenants = 1;
                }

                // These assignments run only after every required value has parsed, so a throw
                // above leaves these properties at their defaults.
                this.Client = client;
                this.Product = product;
                this.GenerationDate = generationDate;
                this.Id = Id;
                this.MaintenanceAvailable = maintenanceAvailable;
                this.MaintenancePerpetual = maintenancePerpetual;
                this.MaintenanceStart = maintenanceStart;
                this.MaintenanceEnd = maintenanceEnd;
                this.MaxWorkflows = maxWorkflows;
                this.MaxExecutionAgents = maxExecutionAgents;
                this.MaxTenants = maxTenants;
                this.SubscriptionPerpetual = subscriptionPerpetual;
                this.SubscriptionStart = subscriptionStart;
                this.SubscriptionEnd = subscriptionEnd;
                
            }
            
        }

        /// <summary>
        /// Returns 0 for a valid license, 1 for trial, 2 when a license body exists but the current
        /// time is outside the subscription period, and 7 when there is no body and the trial has
        /// ended. States 1 and 7 skip the date checks entirely.
        /// </summary>
        public int GetStatus()
        {
            int stato = 0;
            try
            {
                bool debugFile = false;
                System.IO.StreamWriter writer = new System.IO.StreamWriter(new System.IO.MemoryStream());

                string licenseXml = LicenseBody;

                if (debugFile)
                {
                    writer = System.IO.File.CreateText(@"c:\debugLicensing.txt");
                    writer.WriteLine("getting license..");
                }

                // With no license body, the trial lasts one month from InstallDate. Example:
                // installed 10 days ago, InstallDate is at or after now minus one month, so the
                // state is 1 with limits of 20 workflows and 1 agent. Installed 40 days ago, the
                // state is 7.
                if (licenseXml == null || licenseXml == String.Empty)
                {
                    if (System.DateTime.Compare(this.InstallDate, DateTime.Now.AddMonths(-1)) >= 0)
                    {
                        stato = 1;
                        this.MaxWorkflows = 20;
                        this.MaxExecutionAgents = 1;
                        if (debugFile) writer.WriteLine("license not present, setting TRIAL as result");
                    }
                    else
                    {
                        stato = 7;
                        if (debugFile) writer.WriteLine("license not present, trial done, setting UNLICENSED FILE as a result");
                    }
                        
                }

                // A license body is present, so the state starts at 0 and only a date check can
                // change it to 2.
                if (stato != 1 && stato != 7)
                {
                    if (debugFile) writer.WriteLine("license file present..");
                    if (!this.SubscriptionPerpetual)
                    {
                        if (debugFile) writer.WriteLine("subscription is not perpetual..");
                        DateTime startDate = this.SubscriptionStart.ToLocalTime();
                        DateTime endDate = this.SubscriptionEnd.ToLocalTime();
                        DateTime now = DateTime.Now.ToLocalTime();
                        if (debugFile) writer.WriteLine("start date: " + startDate.ToString() + "\nend date: " + endDate.ToString());

                        // Both ends count as inside: the license stays valid at exactly the start
                        // or end instant, and becomes 2 only when now is strictly before the start
                        // or after the end.
                        if (DateTime.Compare(startDate, now) > 0 || DateTime.Compare(now, endDate) > 0)
                        {
                            if (debugFile) writer.WriteLine("outside of subscription interval, setting UNLICENSED mode with license file present");
                            stato = 2;
                        }
                    }
                    else
                    {
                        // A perpetual subscription can only fail by starting in the future.
                        DateTime startDate = this.SubscriptionStart.ToLocalTime();
                        DateTime now = DateTime.Now.ToLocalTime();
                        if (debugFile) writer.WriteLine("start date: " + startDate.ToString());

                        if (DateTime.Compare(startDate, now) > 0)
                        {
                            if (debugFile) writer.WriteLine("outside of subscription interval, setting UNLICENSED mode with license file present");
                            stato = 2;
                        }
                    }
                }
                
                if (debugFile)
                {
                    if (debugFile) writer.WriteLine("FINAL_RESULT: " + stato.ToString());
                    writer.Close();
                }
                return stato;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, including exceptions. States 2 and 7 cap the limits at 20
                // workflows, 1 agent and 1 tenant, overwriting whatever the license granted. Trial
                // state 1 sets its limits earlier and leaves MaxTenants unchanged.
                if (stato == 2 || stato == 7)
                {
                    this.MaxWorkflows = 20;
                    this.MaxExecutionAgents = 1;
                    this.MaxTenants = 1;
                }
            }
        }
    }
}
