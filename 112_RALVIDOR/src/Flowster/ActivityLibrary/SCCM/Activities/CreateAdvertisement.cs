/*
 * Creates an SCCM advertisement from a workflow activity. Execute resolves the connection and
 * reads the arguments. It turns a blank package or collection id into an id found by a WQL name
 * lookup. CreateNewAdvertismenet then saves a new SMS_Advertisement and publishes its assigned id,
 * and CountAdvertisements counts all advertisements for the count output. Nothing runs unless
 * Enabled is "Yes". Any exception is caught in Execute, tracked as a message, and rethrown only
 * when StopOnError is "Yes"; on that path Output and OutputCount stay unset and the connection
 * close call is skipped.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Create Advertisement")]
    [CustomDescription("Creates a new advertisement")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]

    public sealed class CreateAdvertisement : RALVIDORActivityBase
    {

     public CreateAdvertisement()
            : base()
        {
            // The constant 0 is wrapped into an InArgument<int>, so a new activity sends flags 0
            // unless the designer changes it.
            this.AdvertisementFlags = 0;
            // The default is the "False" text of TrueFalseEditor; Execute compares against the
            // "True" text without regard to case, so this default yields a false start offer.
            this.AdvertisementStartOfferEnabled = TrueFalseEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Typed as Object: Execute hands this value to Utils.PersistanceConnectionCheck to get the
        /// WqlConnectionManager, and passes it again to Utils.CloseConnection with that manager at
        /// the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the advertisement name e.g. 'MyAdvertisement'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AdvertisementName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Enter the advertisement comment e.g. 'MyAdvertisementComment'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AdvertisementComment { get; set; }

        /// <summary>
        /// When this is not null, empty or whitespace it is used as given, without a lookup or
        /// existence check, and CollectionName is ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the advertisement existing collection Id (in order to get a list of collection Ids, use 'List Collections' activity). E.g. 'FMP0001'. This parameter takes precedence over the 'Collection Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ExistingCollectionId { get; set; }

        /// <summary>
        /// Read only when ExistingCollectionId is blank; GetCollectionIdByName returns the
        /// CollectionId of the first matching SMS_Collection, or an empty string, which Execute
        /// reports as not found.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name (In order to get collection names, use 'List Collections' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CollectionName { get; set; }

        /// <summary>
        /// Same rule as the collection id: a non-blank value wins over PackageName and is written
        /// to the advertisement unchecked.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the advertisement existing package Id (In order to get a list of package Ids, use 'Get Packages' activity). E.g. 'FMP0001'. This parameter takes precedence over the 'Package Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ExistingPackageID { get; set; }

        /// <summary>
        /// Passed unchanged into the advertisement's ProgramName property.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Program Name")]
        [Description("Enter the advertisement existing program name. e.g. 'MyProgramName'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ExistingProgramName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name (In order to get a list of package names, use 'Get Packages' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PackageName { get; set; }                        
  
        /// <summary>
        /// Written unchanged as the integer AdvertFlags property of the new advertisement.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Flags")]
        [Description("Enter the new advertisement flags. Flags indicating how the advertisement should be announced to the user. The default value is 0. In order to modify the value of this parameter, use 'Modify Advertisement Flags' activity after the advertisement is created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> AdvertisementFlags { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Start Date")]
        [Description("Enter the new advertisement start date (when the advertisement is made available to clients). In order to modify the value of this parameter, use 'DateTime' activity to create the DateTime object e.g. 'DateTime.Now' ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<DateTime> AdvertisementStartDate { get; set; }

        /// <summary>
        /// Held as text rather than bool; Execute lowercases it and compares it to "true", so any
        /// other text, such as "yes" or "1", gives false.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Start Offer")]
        [Description("Select 'True' if the present time is enforced for the start offer to be enabled")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> AdvertisementStartOfferEnabled { get; set; }

        /// <summary>
        /// Counts every SMS_Advertisement read after the new one is saved, not just advertisements
        /// made by this activity.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of advertisements")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Advertisement Id")]
        [Description("Outputs the new created advertisement Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputAdvId { get; set; }


        /// <summary>
        /// Doubles backslashes before escaping quotes, and the order matters: O'Brien becomes
        /// O\'Brien, but escaping quotes first would give O\\'Brien, whose doubled backslash no
        /// longer shields the quote. A null value is returned as is and joins the query as empty
        /// text.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null) { return value; }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// The loop returns on its first pass, so this yields the PackageID of the first row or
        /// String.Empty when the query matches nothing.
        /// </summary>
        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {
            String queryPackage = "Select * from SMS_Package where Name='" + EscapeWql(name) + "'";
            System.Collections.IEnumerator enumerator = connection.QueryProcessor.ExecuteQuery(queryPackage);
            while (enumerator.MoveNext())
            {
                return ((Microsoft.ConfigurationManagement.ManagementProvider.IResultObject)(enumerator.Current))["PackageID"].StringValue; 
            }
            return String.Empty;
        }

        /// <summary>
        /// Same first-row-or-empty rule as GetPackageIdByName, reading the CollectionId property of
        /// SMS_Collection.
        /// </summary>
        private string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            String queryCollection = "Select * from SMS_Collection where Name='" + EscapeWql(name) + "'";
            System.Collections.IEnumerator enumerator = connection.QueryProcessor.ExecuteQuery(queryCollection);
            while (enumerator.MoveNext())
            {
                return ((Microsoft.ConfigurationManagement.ManagementProvider.IResultObject)(enumerator.Current))["CollectionId"].StringValue;
            }
            return String.Empty;
        }

        /// <summary>
        /// Sets OutputAdvId on the given context as a side effect instead of returning the id. An
        /// SmsException is written to the console and rethrown.
        /// </summary>
        public void CreateNewAdvertismenet(WqlConnectionManager connection, NativeActivityContext context,
           String collectionId, String existingPackageId, String existingProgramName, String advertisementName, string comment,
            Int32 advertisementFlags, DateTime advertisementStartDate, bool advertisementStartOffer, bool includeSubCollection)
        {
            try
            {
                // The instance is built locally and is written to the provider only by Put below.
                Microsoft.ConfigurationManagement.ManagementProvider.IResultObject advert = connection.CreateInstance("SMS_Advertisement");
                advert["AdvertisementName"].StringValue = advertisementName;
                advert["Comment"].StringValue = comment;
                advert["CollectionID"].StringValue = collectionId;
                advert["PackageID"].StringValue = existingPackageId;
                advert["ProgramName"].StringValue = existingProgramName;
                advert["AdvertFlags"].IntegerValue = advertisementFlags; 
                advert["PresentTime"].DateTimeValue = advertisementStartDate;
                advert["PresentTimeEnabled"].BooleanValue = advertisementStartOffer;
                advert["IncludeSubCollection"].BooleanValue = false;
                
                advert.Put();
                // Get reloads the saved object so that AdvertisementId, filled in when the object
                // is saved, can be read back.
                advert.Get(); 
                string advId= advert["AdvertisementId"].StringValue;
                OutputAdvId.Set(context, advId);
            }
            catch (Microsoft.ConfigurationManagement.ManagementProvider.SmsException e)
            {
                Console.WriteLine("Failed to create package. Error: " + e.Message);
                // The rethrow sends the error on to Execute's catch block, where it is tracked and
                // may stop the workflow.
                throw;
            }
        }

        /// <summary>
        /// Gets the total by going through every returned row; if IsQueryValid rejects the query
        /// the result is 0.
        /// </summary>
        private int CountAdvertisements(WqlConnectionManager connection)
        {
            String queryCollection = "select * from SMS_Advertisement";
            int count = 0;
            if (connection.IsQueryValid(queryCollection))
            {
                System.Collections.IEnumerator queryResults = connection.QueryProcessor.ExecuteQuery(queryCollection);
                while (queryResults.MoveNext())
                {
                    Microsoft.ConfigurationManagement.ManagementProvider.IResultObject wObj = (Microsoft.ConfigurationManagement.ManagementProvider.IResultObject)queryResults.Current;
                    count++;                    
                }
            }
            return count;
        }
        
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is stored as text and compared to the enum name "Yes"; any other value skips
            // the whole activity and leaves all outputs unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager SCCMConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // setting parameters
                    string existingPackageId = ExistingPackageID.Get(context);
                    string name_package= PackageName.Get(context);

                    string existingCollectionId = ExistingCollectionId.Get(context);
                    string name_collection = CollectionName.Get(context);                

                    // package identification
                    if (string.IsNullOrWhiteSpace(existingPackageId))
                    {
                        if (string.IsNullOrWhiteSpace(name_package))
                        {
                            throw new Exception("Please set the 'Package Id' or the 'Package Name'");
                        }
                        existingPackageId = GetPackageIdByName(SCCMConnection, name_package);
                        // An empty result means no SMS_Package has that name, so the run stops
                        // before anything is created.
                        if (string.IsNullOrWhiteSpace(existingPackageId)) { throw new Exception("The package could not be found"); }
                    }

                    // collection identification
                    if (string.IsNullOrWhiteSpace(existingCollectionId))
                    {
                        if (string.IsNullOrWhiteSpace(name_collection))
                        {
                            throw new Exception("Please set the 'Collection Id' or the 'Collection Name'");
                        }
                        existingCollectionId = GetCollectionIdByName(SCCMConnection, name_collection);
                        // An empty id here means no collection has that name.
                        if (string.IsNullOrWhiteSpace(existingCollectionId)) { throw new Exception("The collection could not be found"); }
                    }
                    
                    // advert identification
                    string packageId= existingPackageId;
                    string programName = ExistingProgramName.Get(context);
                    string adverName = AdvertisementName.Get(context);
                    string adverComment = AdvertisementComment.Get(context);
                    int advertFlags = AdvertisementFlags.Get(context);                    
                    DateTime advertStartDate = AdvertisementStartDate.Get(context);
                    // Example: "TRUE", "True" and "true" all lower to "true" and give true;
                    // "False" gives false.
                    bool advertStartOffer = (this.AdvertisementStartOfferEnabled.Get(context).ToLower() == TrueFalseEditor.TrueFalse.True.ToString().ToLower());

                    CreateNewAdvertismenet(SCCMConnection, context, existingCollectionId, packageId, programName, adverName, adverComment, advertFlags, advertStartDate, advertStartOffer, false);
                    // Counted after the save, so the total includes the new advertisement.
                    int count=CountAdvertisements(SCCMConnection); 
                    Output.Set(context, true);
                    OutputCount.Set(context, count);                    
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Advertisements Count: " + count.ToString(), context);
                        TrackData("Output", "Advertisement created", context);
                        // OutputAdvId was set inside CreateNewAdvertismenet, so it can be read
                        // back from the same context here.
                        TrackData("Output", "The new advertisement id is:" + OutputAdvId.Get(context), context);
                    }
                    // Reached only when every earlier step succeeds; when an exception jumps to
                    // the catch block, this call is skipped.
                    Classes.Utils.CloseConnection(connection.Get(context), SCCMConnection);
                }
                catch (Exception ex)
                {
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is added in full through ToString, which includes its
                    // type and stack trace as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMsg, context);
                    // The rethrown exception carries only the built message text; the original
                    // exception is not attached as its inner exception.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errorMsg); }
                }
            }
        }
    }
}
