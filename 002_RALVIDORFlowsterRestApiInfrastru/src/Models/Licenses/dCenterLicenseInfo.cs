/*
 * Holds the dCenter part of a license in serializable form: its product, feature packs, runtime
 * count, and its own maintenance and support terms. A flag says whether such a license is present.
 * LicenseInfo builds it through the internal constructor from the dCenter entry found among the
 * license's other products. The public constructor gives an instance marked absent, with
 * everything else at defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using static RALVIDOR.Products.dCenter;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses
{
    /// <summary>
    /// dCenter license info
    /// </summary>
    [DataContract]
    public class dCenterLicenseInfo
    {
        [DataMember]
        public ProductHelper Product { get; set; }

        /// <summary>
        /// The setter is internal, so only code in this assembly, such as the constructor below,
        /// assigns the list.
        /// </summary>
        [DataMember]
        public List<Products.dCenter.FeaturePack> FeaturePacks { get; internal set; }

        [DataMember]
        public int AvailableRuntimes { get; set; }

        [DataMember]
        public bool dCenterMaintenanceAvailable { get; set; }

        [DataMember]
        public bool dCenterMaintenancePerpetual { get; set; }

        [DataMember]
        public DateTime dCenterMaintenanceStartDate { get; set; }

        [DataMember]
        public DateTime dCenterMaintenanceEndDate { get; set; }

        [DataMember]
        public string dCenterMaintenanceType { get; set; }

        [DataMember]
        public string dCenterMaintenanceName { get; set; }

        [DataMember]
        public bool dCenterSupportAvailable { get; set; }

        [DataMember]
        public bool dCenterSupportPerpetual { get; set; }

        [DataMember]
        public DateTime dCenterSupportStartDate { get; set; }

        [DataMember]
        public DateTime dCenterSupportEndDate { get; set; }

        [DataMember]
        public string dCenterSupportType { get; set; }

        [DataMember]
        public string dCenterSupportName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether there is dCenter license available
        /// </summary>
        [DataMember]
        public bool IsPresent { get; set; }

        /// <summary>
        /// Basic constructor
        /// </summary>
        public dCenterLicenseInfo()
        {
            // IsPresent false tells readers that every other member holds a default, not license
            // data.
            IsPresent = false;
        }

        /// <summary>
        /// Copies the dCenter license information for the client
        /// </summary>
        /// <param name="flowsterLicense"></param>
        internal dCenterLicenseInfo(RALVIDOR.Products.dCenter flowsterLicense)
        {
            // Maintenance availability and dates come from the dCenter-specific members;
            // maintenance name and type and all support values come from the general members of
            // the same object.
            dCenterMaintenanceAvailable = flowsterLicense.MaintenanceDCenterAvailable;
            dCenterMaintenancePerpetual = flowsterLicense.MaintenanceDCenterPerpetual;
            dCenterMaintenanceStartDate = flowsterLicense.MaintenanceDCenterStart;
            dCenterMaintenanceEndDate = flowsterLicense.MaintenanceDCenterEnd;
            dCenterMaintenanceName = flowsterLicense.MaintenanceName;
            dCenterMaintenanceType = flowsterLicense.MaintenanceType;
            dCenterSupportAvailable = flowsterLicense.SupportAvailable;
            dCenterSupportStartDate = flowsterLicense.SupportStart;
            dCenterSupportEndDate = flowsterLicense.SupportEnd;
            dCenterSupportPerpetual = flowsterLicense.SupportPerpetual;
            dCenterSupportType = flowsterLicense.SupportType;
            dCenterSupportName = flowsterLicense.SupportName;
            IsPresent = flowsterLicense.IsPresent;
            // A missing product becomes an empty Base.Product, so ProductHelper has values to
            // copy.
            Product = new ProductHelper(flowsterLicense.Product ?? new Base.Product());
            // The list is taken as is and may be null.
            FeaturePacks = flowsterLicense.FeaturePacks ?? null;
            AvailableRuntimes = flowsterLicense.Runtimes;
        }
    }
}
