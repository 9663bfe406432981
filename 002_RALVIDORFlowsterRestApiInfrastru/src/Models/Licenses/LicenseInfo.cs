/*
 * Flattens a FlowsterLicense into one serializable summary. It copies the subscription,
 * maintenance, support and limit values, wraps the client and product in helper contracts, and
 * pulls the dCenter entry out of the license's other products. It also derives a readable status
 * message and a registered flag from the license status. The parameterless constructor instead
 * sets an empty client and a window from the first of January of the current local year up to now,
 * and leaves every other member at its default.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses
{
    /// <summary>
    /// General info
    /// </summary>
    [DataContract]
    public class LicenseInfo
    {
        [DataMember]
        public ClientHelper Client { get; set; }

        [DataMember]
        public ProductHelper Product { get; set; }

        [DataMember]
        public bool MaintenanceAvailable { get; set; }

        [DataMember]
        public bool MaintenancePerpetual { get; set; }

        [DataMember]
        public DateTime MaintenanceStartDate { get; set; }

        [DataMember]
        public DateTime MaintenanceEndDate { get; set; }

        [DataMember]
        public RALVIDOR.Helpers.LicenseStatusEnum Status { get; set; }

        [DataMember]
        public string LicenseString { get; set; }

        [DataMember]
        public int MaxWorkflows { get; set; }

        [DataMember]
        public int MaxExecutionAgents { get; set; }

        [DataMember]
        public int MaxTenants { get; set; }

        [DataMember]
        public bool IsPerpetualSubscription { get; set; }

        [DataMember]
        public bool SupportAvailable { get; set; }

        [DataMember]
        public bool SupportPerpetual { get; set; }

        [DataMember]
        public DateTime SupportStartDate { get; set; }

        [DataMember]
        public DateTime SupportEndDate { get; set; }

        [DataMember]
        public string SupportType { get; set; }

        [DataMember]
        public string SupportName { get; set; }

        [DataMember]
        public string MaintenanceType { get; set; }

        [DataMember]
        public string MaintenanceName { get; set; }

        [DataMember]
        public bool IsRegistered { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public DateTime FileExpireDate { get; set; }

        [DataMember]
        public dCenterLicenseInfo dCenterInfo { get; set; }

        /// <summary>
        /// Product and dCenterInfo stay null here, unlike in the license constructor.
        /// </summary>
        public LicenseInfo()
        {
            Client = new ClientHelper();
            StartDate = new DateTime(DateTime.Now.Year, 1, 1);
            EndDate = DateTime.Now;
        }

        public LicenseInfo(RALVIDOR.Products.FlowsterLicense _flowsterLicense)
        {
            // FileExpireDate and EndDate both take SubscriptionEnd, so they hold the same value
            // after this constructor.
            FileExpireDate = _flowsterLicense.SubscriptionEnd;
            // The status is cast by numeric value into this API's enum; a value with no case below
            // gets the default message.
            Status = (RALVIDOR.Helpers.LicenseStatusEnum)_flowsterLicense.GetStatus();
            IsPerpetualSubscription = _flowsterLicense.SubscriptionPerpetual;
            MaxWorkflows = _flowsterLicense.MaxWorkflows;
            MaxExecutionAgents = _flowsterLicense.MaxExecutionAgents;

            // A license without a client or product gets empty Base objects, so the helpers always
            // receive something to copy.
            Client = new ClientHelper(_flowsterLicense.Client ?? new Base.Client());
            Product = new ProductHelper(_flowsterLicense.Product ?? new Base.Product());
            MaintenanceAvailable = _flowsterLicense.MaintenanceAvailable;
            MaintenancePerpetual = _flowsterLicense.MaintenancePerpetual;
            MaintenanceStartDate = _flowsterLicense.MaintenanceStart;
            MaintenanceEndDate = _flowsterLicense.MaintenanceEnd;
            MaintenanceType = _flowsterLicense.MaintenanceType;
            MaintenanceName = _flowsterLicense.MaintenanceName;
            SupportAvailable = _flowsterLicense.SupportAvailable;
            SupportPerpetual = _flowsterLicense.SupportPerpetual;
            SupportName = _flowsterLicense.SupportName;
            SupportType = _flowsterLicense.SupportType;
            SupportStartDate = _flowsterLicense.SupportStart;
            SupportEndDate = _flowsterLicense.SupportEnd;
            MaxTenants = _flowsterLicense.MaxTenants;
            // Takes the first entry of OtherProducts whose exact runtime type is dCenter, so
            // subclasses do not match. With no such entry, First throws InvalidOperationException
            // and this constructor fails.
            dCenterInfo = new dCenterLicenseInfo((Products.dCenter)_flowsterLicense.OtherProducts.Where(p => p.GetType() == typeof(Products.dCenter)).First());

            // Maps each status to a fixed English sentence; the text is not translated here.
            switch (Status)
            {
                case RALVIDOR.Helpers.LicenseStatusEnum.Licensed:
                    LicenseString = "Flowster is licensed.";
                    break;

                case RALVIDOR.Helpers.LicenseStatusEnum.Trial:
                    LicenseString = "Flowster is in trial mode.";
                    break;

                case RALVIDOR.Helpers.LicenseStatusEnum.Unlicensed:
                    LicenseString = "Flowster is unlicensed.";
                    break;

                case RALVIDOR.Helpers.LicenseStatusEnum.LicensedWithCulpritTraffic:
                    LicenseString = "Flowster is unlicensed. Traffic is corrupted.";
                    break;

                case RALVIDOR.Helpers.LicenseStatusEnum.UnlicensedByTaskLimit:
                    LicenseString = "Flowster is unlicensed. Task limit reached.";
                    break;

                case RALVIDOR.Helpers.LicenseStatusEnum.UnlicensedByOperationsLimit:
                    LicenseString = "Flowster is unlicensed. Operations limit reached.";
                    break;

                case RALVIDOR.Helpers.LicenseStatusEnum.TaskLimitReached:
                    LicenseString = "Flowster is unlicensed. Tasks limit reached.";
                    break;

                case RALVIDOR.Helpers.LicenseStatusEnum.Expired:
                    LicenseString = "Flowster is unlicensed. No license was applied and license expired.";
                    break;

                default:
                    LicenseString = "Unknown license status";
                    break;
            }

            // Only Licensed, Trial and UnlicensedByOperationsLimit count as registered; every
            // other status, including Expired and unknown values, gives false. For example,
            // UnlicensedByTaskLimit gets the task-limit message and IsRegistered false.
            switch (Status)
            {
                case RALVIDOR.Helpers.LicenseStatusEnum.Licensed:
                case RALVIDOR.Helpers.LicenseStatusEnum.Trial:
                case RALVIDOR.Helpers.LicenseStatusEnum.UnlicensedByOperationsLimit:
                    IsRegistered = true;
                    break;

                default:
                    IsRegistered = false;
                    break;
            }

            // StartDate and EndDate come from the subscription, not from the current-year window
            // the parameterless constructor uses.
            StartDate = _flowsterLicense.SubscriptionStart;
            EndDate = _flowsterLicense.SubscriptionEnd;
        }
    }
}
