/*
 * Creates a Microsoft Teams team through the Microsoft Graph API as a workflow activity, and can
 * then add internal members and guests to it. Execute reads every argument from the workflow
 * context first. It normalizes the choice strings and parses the flag strings. It then hands the
 * rest to a bookmarked callback, which builds the team JSON, posts it, retries the member-add
 * request and reports Success and TeamId through bookmark calls before resuming the bookmark.
 * AddMemberBody shapes one entry of the member-add request. GetDetailedErrorMessage and
 * GetRelevantStackTrace turn any caught exception into the text written to tracking.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    /// <summary>
    /// Every settings flag is an InArgument&lt;string&gt; edited with TrueFalseEditor rather than a
    /// bool. Each value must therefore be text that Boolean.Parse accepts, and Execute converts
    /// them all before the team object is built.
    /// </summary>
    [ShowInToolbox(true)]
    [Designer(typeof(TeamCreateDesigner))]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [CustomDescription("Activity to create a Teams Team. API Permissions (Application): Team.Create, Teamwork.Migrate.All, Group.ReadWrite.All , Directory.ReadWrite.All")]
    [DisplayName("Team Create")]
    public class TeamCreate : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds every flag with TrueFalse.False.ToString(), which yields "False" and so parses to
        /// false in Execute. It also seeds visibility and the Giphy rating. The string values
        /// become the arguments' design-time defaults through the implicit string-to-argument
        /// conversion.
        /// </summary>
        public TeamCreate()
        {
            // Set because Execute creates a bookmark and leaves the workflow waiting on it until
            // the background callback resumes it.
            _CanInduceIdle = true;
            // Seeded in lower case; Execute compares case-insensitively against "private", so this
            // default ends up as "Public".
            TeamVisibility = "public";
            allowCreateUpdateChannels = TrueFalseEditor.TrueFalse.False.ToString();
            allowDeleteChannels = TrueFalseEditor.TrueFalse.False.ToString();
            allowAddRemoveApps = TrueFalseEditor.TrueFalse.False.ToString();
            allowCreateUpdateRemoveTabs = TrueFalseEditor.TrueFalse.False.ToString();
            allowCreateUpdateRemoveConnectors = TrueFalseEditor.TrueFalse.False.ToString();
            allowCreateUpdateChannelsGuest = TrueFalseEditor.TrueFalse.False.ToString();
            allowDeleteChannelsGuests = TrueFalseEditor.TrueFalse.False.ToString();
            allowGiphy = TrueFalseEditor.TrueFalse.False.ToString();
            // Matches the lower-cased check in Execute, so the default reaches Graph as
            // "Moderate".
            giphyContentRating = "moderate";
            allowStickersAndMemes = TrueFalseEditor.TrueFalse.False.ToString();
            allowCustomMemes = TrueFalseEditor.TrueFalse.False.ToString();
            allowUserEditMessages = TrueFalseEditor.TrueFalse.False.ToString();
            allowUserDeleteMessages = TrueFalseEditor.TrueFalse.False.ToString();
            allowOwnerDeleteMessages = TrueFalseEditor.TrueFalse.False.ToString();
            allowTeamMentions = TrueFalseEditor.TrueFalse.False.ToString();
            allowChannelMentions = TrueFalseEditor.TrueFalse.False.ToString();
            showInTeamsSearchAndSuggestions = TrueFalseEditor.TrueFalse.False.ToString();
            ChannelFavorite = TrueFalseEditor.TrueFalse.False.ToString();
        }

        // Connection
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [DisplayName("Connection Token")]
        [Category("1. Connection")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        // Team Settings

        [Description("Enter the Displayname of the new Team.")]
        [DisplayName("Team Displayname")]
        [Category("2. Parameters - Team")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TeamDisplayname { get; set; }

        /// <summary>
        /// Read once in Execute and copied into the team description unchanged; the code itself
        /// does no length or emptiness check on it.
        /// </summary>
        [Description("Enter the Description of the team.")]
        [DisplayName("Team Description")]
        [Category("2. Parameters - Team")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TeamDescription { get; set; }

        /// <summary>
        /// Only the text "private", in any letter case, selects a private team; every other value
        /// is mapped to "Public". A null value throws in ToLower and lands in the outer catch of
        /// Execute.
        /// </summary>
        [Description("Visibiliy configuration of the Team. Options: Public or Private")]
        [DisplayName("Team visibility")]
        [Category("2. Parameters - Team")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(RALVIDOR.Flowster.ActivityLibrary.MSTeams.ParameterEditor.TeamsVisibilityTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> TeamVisibility { get; set; }

        [Description("Enter the tmeplate id for graph api of a predifined teams template. Leave empty for the default template.")]
        [DisplayName("Team Template")]
        [Category("2. Parameters - Team")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TeamTemplate { get; set; }

        // Team Settings - Memberpermissions

        [Description("Allow the Member to create and update channels.")]
        [DisplayName("Create and update channels")]
        [Category("3. Parameters - Team Member Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowCreateUpdateChannels { get; set; }

        [Description("Allow the Member to delete channels.")]
        [DisplayName("Delete channels")]
        [Category("3. Parameters - Team Member Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowDeleteChannels { get; set; }

        [Description("Allow the Member to add and remove apps.")]
        [DisplayName("Add and remove apps")]
        [Category("3. Parameters - Team Member Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowAddRemoveApps { get; set; }

        [Description("Allow the Member to create and updating tabs.")]
        [DisplayName("Create and updating tabs")]
        [Category("3. Parameters - Team Member Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowCreateUpdateRemoveTabs { get; set; }

        /// <summary>
        /// Like every member flag, this is parsed in Execute and copied into memberSettings under
        /// the same name. The five member flags fill that object and nothing else.
        /// </summary>
        [Description("Allow the Member to create, updating and remove connectors.")]
        [DisplayName("Create, updating and remove connectors")]
        [Category("3. Parameters - Team Member Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowCreateUpdateRemoveConnectors { get; set; }

        // Team Settings - Guest

        [Description("Allow the guests to create amd update channels.")]
        [DisplayName("Create and updating channels")]
        [Category("4. Parameters - Guest Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowCreateUpdateChannelsGuest { get; set; }

        /// <summary>
        /// Guest flags fill guestSettings, whose two properties reuse the member names
        /// AllowCreateUpdateChannels and AllowDeleteChannels; the Guest suffix exists only on this
        /// activity's arguments.
        /// </summary>
        [Description("Allow the guests to delete channels.")]
        [DisplayName("Delete channels")]
        [Category("4. Parameters - Guest Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowDeleteChannelsGuests { get; set; }

        // Team Settings - Fun

        [Description("Allow Giphy.")]
        [DisplayName("Giphy")]
        [Category("5. Parameters - Fun Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowGiphy { get; set; }

        /// <summary>
        /// Execute turns "moderate" in any case into "Moderate", and everything else, including
        /// "strict" or a misspelling, into "Strict". A null value throws in ToLower.
        /// </summary>
        [Description("Giphy Content Rating. Options: moderate (allow all) or strict (only adult content only)")]
        [DisplayName("Giphy Content Rating")]
        [Category("5. Parameters - Fun Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(RALVIDOR.Flowster.ActivityLibrary.MSTeams.ParameterEditor.TeamsGiphyContentRatingEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> giphyContentRating { get; set; }

        [Description("Allow stickers and memes.")]
        [DisplayName("Stickers and Memes")]
        [Category("5. Parameters - Fun Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowStickersAndMemes { get; set; }

        [Description("Allow custom memes.")]
        [DisplayName("Custom Memes")]
        [Category("5. Parameters - Fun Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowCustomMemes { get; set; }

        // Team Settings - Messaging

        [Description("Allow users to edit messages.")]
        [DisplayName("User Edit Massages")]
        [Category("6. Parameters - Messaging Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowUserEditMessages { get; set; }

        [Description("Allow users to delete messages.")]
        [DisplayName("User Delete Massages")]
        [Category("6. Parameters - Messaging Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowUserDeleteMessages { get; set; }

        [Description("Allow owner to delete messages.")]
        [DisplayName("Owner Delete Massages")]
        [Category("6. Parameters - Messaging Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowOwnerDeleteMessages { get; set; }

        [Description("Allow team mentions.")]
        [DisplayName("Team Mentions")]
        [Category("6. Parameters - Messaging Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowTeamMentions { get; set; }

        /// <summary>
        /// The five messaging flags are parsed in Execute and copied one for one into
        /// messagingSettings.
        /// </summary>
        [Description("Allow channel mentions.")]
        [DisplayName("Channel Mentions")]
        [Category("6. Parameters - Messaging Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> allowChannelMentions { get; set; }

        /// <summary>
        /// The only discovery flag; it fills discoverySettings.showInTeamsSearchAndSuggestions,
        /// whose already lower-case first letter leaves the camel-cased JSON key unchanged.
        /// </summary>
        [Description("Show in Teams Search and Suggestions.")]
        [DisplayName("Show in Teams Search and Suggestions")]
        [Category("7. Parameters - Discovery Settings")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> showInTeamsSearchAndSuggestions { get; set; }

        // Channel Settings

        [Description("Enter the Displayname of the Channel.")]
        [DisplayName("Channel Displayname")]
        [Category("8. Parameters - Channel (Optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ChannelDisplayname { get; set; }

        /// <summary>
        /// Used only together with the display name: a channel is attached to the team only when
        /// the channel display name is non-empty.
        /// </summary>
        [Description("Enter the Description of the channel.")]
        [DisplayName("Channel Description")]
        [Category("8. Parameters - Channel (Optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ChannelDescription { get; set; }

        /// <summary>
        /// Parsed with Boolean.Parse even when no channel is requested, so it must hold "True" or
        /// "False" text. The constructor default "False" satisfies this.
        /// </summary>
        [Description("Should be the channel favorite by default?.")]
        [DisplayName("Channel Favorite by default?")]
        [Category("8. Parameters - Channel (Optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> ChannelFavorite { get; set; }

        // Users
        [Description("Enter the UPN of the Team Owner (required for Client Credentials authentication). Must be part of the organization!")]
        [DisplayName("Team Owner")]
        [Category("9. Parameters - Team Members")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TeamOwner { get; set; }

        /// <summary>
        /// Split on ';' in Execute. Each entry becomes an ordinary member with an empty roles list
        /// in the members/add request that is sent after the team exists.
        /// </summary>
        [Description("Enter the upn of the Team Members you want to add. The Users must be part of the organization! Multiple Members sepereated by semicolon.")]
        [DisplayName("Team Members")]
        [Category("9. Parameters - Team Members")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TeamMembers { get; set; }

        /// <summary>
        /// Split the same way as TeamMembers, but each entry is sent with the "guest" role. Guests
        /// and members go out together in one members/add request.
        /// </summary>
        [Description("Enter the upn of the External Team Members you want to add. The users must not be part of the organization and will be added as guest! Multiple Members sepereated by semicolon.")]
        [DisplayName("External Team Members")]
        [Category("9. Parameters - Team Members")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ExternalTeamMembers { get; set; }

        // Outputs

        [Description("Outputs a boolean with the result. True if successful.")]
        [DisplayName("Success")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// Set from the string TeamsCreate returns, and only when that string is non-empty. On
        /// failure this output is left unset while Success becomes false.
        /// </summary>
        [Description("Outputs the Team ID.")]
        [DisplayName("Team ID")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> TeamId { get; set; }

        /// <summary>
        /// Gathers everything from the context synchronously, because a NativeActivityContext is
        /// usable only while Execute runs, and defers the Graph calls to the bookmarked callback.
        /// When Enabled is not "Yes" the method does nothing and leaves both outputs unset.
        /// Exceptions raised while reading and parsing arguments reach the outer catch. Exceptions
        /// inside the callback are handled there and never reach it.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared to the text of YesNo.Yes, so any other value, not only "No",
            // skips the whole activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get ID-Token from parameter and set values for parameters
                    ConnectionToken connectionToken = ConnectionToken.Get(context) as RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.ConnectionToken;

                    Connector connector = new Connector(connectionToken);
                    string vTeamDisplayName = TeamDisplayname.Get(context);
                    string vTeamDescription = TeamDescription.Get(context);
                    string vTeamVisibility;
                    string vTeamTemplate;

                    // Graph receives the capitalized form; for example "PRIVATE" becomes "Private"
                    // and "hidden" becomes "Public".
                    if (TeamVisibility.Get(context).ToLower() == "private")
                    {
                        vTeamVisibility = "Private";
                    }
                    else
                    {
                        vTeamVisibility = "Public";
                    }

                    // Null and the empty string both fall back to the standard template;
                    // whitespace-only text does not and is bound as the template value.
                    if(TeamTemplate.Get(context) != null && TeamTemplate.Get(context) != "")
                    {
                        vTeamTemplate = TeamTemplate.Get(context);
                    }
                    else
                    {
                        vTeamTemplate = "https://graph.microsoft.com/v1.0/teamsTemplates('standard')";
                    }
                    

                    // Boolean.Parse accepts only "True" or "False" in any case, with surrounding
                    // whitespace allowed. "yes", "1" or an empty string throw FormatException, and
                    // null throws ArgumentNullException. All of these end in the outer catch
                    // before any request is sent.
                    bool vAllowCreateUpdateChannels = Boolean.Parse(allowCreateUpdateChannels.Get(context));
                    bool vAllowDeleteChannels = Boolean.Parse(allowDeleteChannels.Get(context));
                    bool vAllowAddRemoveApps = Boolean.Parse(allowAddRemoveApps.Get(context));
                    bool vAllowCreateUpdateRemoveTabs = Boolean.Parse(allowCreateUpdateRemoveTabs.Get(context));
                    bool vAllowCreateUpdateRemoveConnectors = Boolean.Parse(allowCreateUpdateRemoveConnectors.Get(context));
                    bool vAllowCreateUpdateChannelsGuest = Boolean.Parse(allowCreateUpdateChannelsGuest.Get(context));
                    bool vAllowDeleteChannelsGuests = Boolean.Parse(allowDeleteChannelsGuests.Get(context));
                    bool vAllowGiphy = Boolean.Parse(allowGiphy.Get(context));

                    string vGiphyContentRating;
                    if (giphyContentRating.Get(context).ToLower() == "moderate")
                    {
                        vGiphyContentRating = "Moderate";
                    }
                    else
                    {
                        vGiphyContentRating = "Strict";
                    }

                    bool vAllowStickersAndMemes = Boolean.Parse(allowStickersAndMemes.Get(context));
                    bool vAllowCustomMemes = Boolean.Parse(allowCustomMemes.Get(context));
                    bool vAllowUserEditMessages = Boolean.Parse(allowUserEditMessages.Get(context));
                    bool vAllowUserDeleteMessages = Boolean.Parse(allowUserDeleteMessages.Get(context));
                    bool vAllowOwnerDeleteMessages = Boolean.Parse(allowOwnerDeleteMessages.Get(context));
                    bool vAllowTeamMentions = Boolean.Parse(allowTeamMentions.Get(context));
                    bool vAllowChannelMentions = Boolean.Parse(allowChannelMentions.Get(context));
                    bool vShowInTeamsSearchAndSuggestions = Boolean.Parse(showInTeamsSearchAndSuggestions.Get(context));

                    // Channel fields are kept as entered; whether a channel is sent is decided
                    // later from the display name alone.
                    string vChannelDisplayname = ChannelDisplayname.Get(context);
                    string vChannelDescription = ChannelDescription.Get(context);
                    bool vChannelFavorite = Boolean.Parse(ChannelFavorite.Get(context));
                    // UPN of the owner; the owner entry is added to the create body only when this
                    // is non-empty.
                    string vTeamOwner = TeamOwner.Get(context);

                    string vTeams_members = TeamMembers.Get(context);
                    string vTeams_external_members = ExternalTeamMembers.Get(context);

                    // Member strings are split on ';' with empty entries kept and nothing trimmed.
                    // So "a;b" gives two entries, "a;" gives "a" plus an empty entry, and a space
                    // after a semicolon stays part of the next UPN.
                    List<string> vTeamMembersList = new List<string>();

                    if (vTeams_members != null && vTeams_members != "")
                    {
                        // A string without ';' becomes a single entry, the same one-entry list
                        // Split would return.
                        if (vTeams_members.Contains(";"))
                        {
                            vTeamMembersList = vTeams_members.Split(';').ToList();
                        }
                        else
                        {
                            vTeamMembersList.Add(vTeams_members);
                        }
                    }

                    // External guests follow the same split rules but are kept in their own list
                    // so they can be given the guest role later.
                    List<string> vExternalTeamMembersList = new List<string>();
                    if (vTeams_external_members != null && vTeams_external_members != "")
                    {
                        if (vTeams_external_members.Contains(";"))
                        {
                            vExternalTeamMembersList = vTeams_external_members.Split(';').ToList();
                        }
                        else
                        {
                            vExternalTeamMembersList.Add(vTeams_external_members);
                        }
                    }

                    // The token comes from an 'as' cast, so an argument of any other type also
                    // arrives here as null. It takes the error branch, which tracks an error
                    // without setting Success.
                    if (connectionToken != null)
                    {
                        // The bookmark id ties the background work to this activity instance.
                        // Every output and tracking line inside the callback is written through it
                        // rather than through the context, which is no longer valid there.
                        string bookmarkId = CreateBookmark(context);
                        // The callback always ends in ResumeBookmark via its finally block, so the
                        // workflow continues whether the create succeeds, fails or throws.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Built from the same token; it supplies the TeamsCreate and
                                // AddTeamMember calls used below.
                                ActivityLibrary.MSTeams.Interfaces.IMSTeams iMSTeams = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.MSTeam(connectionToken);
                                string url = "https://graph.microsoft.com/v1.0/teams";
                                Teams teams;

                                // With no channel display name the team is built without a
                                // channels list. Otherwise the single channel described by the
                                // channel arguments is attached.
                                if (vChannelDisplayname == "" || vChannelDisplayname == null)
                                {
                                    List<teamsChannel> c = new List<teamsChannel>();
                                    c.Add(new teamsChannel() { DisplayName = vChannelDisplayname, IsFavoriteByDefault = vChannelFavorite, Description = vChannelDescription });

                                    // Both branches fill the five settings objects identically;
                                    // they differ only in whether channels is set.
                                    teams = new Teams() { visibility = vTeamVisibility,
                                                          displayName = vTeamDisplayName,
                                                          description = vTeamDescription,
                                                          memberSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.memberSettings() 
                                                          {   AllowCreateUpdateChannels = vAllowCreateUpdateChannels, 
                                                              AllowDeleteChannels = vAllowDeleteChannels, 
                                                              AllowAddRemoveApps = vAllowAddRemoveApps,
                                                              AllowCreateUpdateRemoveTabs = vAllowCreateUpdateRemoveTabs,
                                                              AllowCreateUpdateRemoveConnectors = vAllowCreateUpdateRemoveConnectors},
                                                          guestSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.guestSettings() 
                                                          {   AllowCreateUpdateChannels = vAllowCreateUpdateChannelsGuest, 
                                                              AllowDeleteChannels = vAllowDeleteChannelsGuests },
                                                          funSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.funSettings() 
                                                          {   AllowGiphy = vAllowGiphy, 
                                                              GiphyContentRating = vGiphyContentRating, 
                                                              AllowStickersAndMemes = vAllowStickersAndMemes, 
                                                              AllowCustomMemes = vAllowCustomMemes },
                                                          messagingSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.messagingSettings() 
                                                          {   AllowUserEditMessages = vAllowUserEditMessages, 
                                                              AllowUserDeleteMessages = vAllowUserDeleteMessages, 
                                                              AllowOwnerDeleteMessages = vAllowOwnerDeleteMessages,
                                                              AllowTeamMentions = vAllowTeamMentions,
                                                              AllowChannelMentions = vAllowChannelMentions },
                                                          discoverySettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.discoverySettings() 
                                                          { showInTeamsSearchAndSuggestions = vShowInTeamsSearchAndSuggestions } };

                                }
                                else
                                {
                                    // The channel list holds one entry carrying the display name,
                                    // favorite flag and description; the description may be null.
                                    List<teamsChannel> c = new List<teamsChannel>();
                                    c.Add(new teamsChannel() { DisplayName = vChannelDisplayname, IsFavoriteByDefault = vChannelFavorite, Description = vChannelDescription });


                                    teams = new Teams() { visibility = vTeamVisibility, 
                                                          displayName = vTeamDisplayName, 
                                                          description = vTeamDescription, 
                                                          channels = c, 
                                                          memberSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.memberSettings() 
                                                          { AllowCreateUpdateChannels = vAllowCreateUpdateChannels, 
                                                            AllowDeleteChannels = vAllowDeleteChannels, 
                                                            AllowAddRemoveApps = vAllowAddRemoveApps, 
                                                            AllowCreateUpdateRemoveTabs = vAllowCreateUpdateRemoveTabs, 
                                                            AllowCreateUpdateRemoveConnectors = vAllowCreateUpdateRemoveConnectors},
                                                          guestSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.guestSettings() 
                                                          { AllowCreateUpdateChannels = vAllowCreateUpdateChannelsGuest, AllowDeleteChannels = vAllowDeleteChannelsGuests },
                                                          funSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.funSettings() 
                                                          { AllowGiphy = vAllowGiphy, GiphyContentRating = vGiphyContentRating, AllowStickersAndMemes = vAllowStickersAndMemes, AllowCustomMemes = vAllowCustomMemes },
                                                          messagingSettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.messagingSettings() 
                                                          { AllowUserEditMessages = vAllowUserEditMessages, 
                                                            AllowUserDeleteMessages = vAllowUserDeleteMessages, 
                                                            AllowOwnerDeleteMessages = vAllowOwnerDeleteMessages, 
                                                            AllowTeamMentions = vAllowTeamMentions, 
                                                            AllowChannelMentions = vAllowChannelMentions },
                                                          discoverySettings = new RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes.discoverySettings() 
                                                          { showInTeamsSearchAndSuggestions = vShowInTeamsSearchAndSuggestions } };
                                }

                                // Set Bookmark Data to track data
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // This tracked copy uses default property names and lacks the
                                    // template and owner, which are added to the JSON below. The
                                    // second tracking call logs the body actually sent.
                                    BookmarkTrackData(bookmarkId, "Teamobject" + JsonConvert.SerializeObject(teams));
                                }

                                // Build the JSON payload as a JObject
                                JObject body = JObject.Parse(JsonConvert.SerializeObject(teams, new JsonSerializerSettings
                                {
                                    ContractResolver = new CamelCasePropertyNamesContractResolver()
                                }));

                                // Add the template binding
                                body.Add("template@odata.bind", vTeamTemplate);

                                // Add members if owner is specified
                                if (!string.IsNullOrEmpty(vTeamOwner))
                                {
                                    // The owner goes inside the create request as a conversation
                                    // member with the role "owner", bound by UPN. For example,
                                    // owner "user1" becomes the users('user1') path of Graph v1.0.
                                    JArray members = new JArray();
                                    members.Add(new JObject
                                    {
                                        ["@odata.type"] = "#microsoft.graph.aadUserConversationMember",
                                        ["roles"] = new JArray("owner"),
                                        ["user@odata.bind"] = $"https://graph.microsoft.com/v1.0/users('{vTeamOwner}')"
                                    });
                                    // Assigning by index sets or replaces any members key produced
                                    // by serializing teams.
                                    body["members"] = members;
                                }

                                // Create the String Content pay load for the http request
                                StringContent httpContent = new StringContent(body.ToString(), Encoding.UTF8, "application/json");

                                // Set Bookmark Data to track data
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "Teamobject" + body.ToString());
                                }

                                // Send the http post request and get response
                                string result = iMSTeams.TeamsCreate(url, httpContent).Result;

                                // Members are added in a second request only after the create call
                                // has returned, using its result as the team id in the members/add
                                // path.
                                if ((vTeamMembersList.Count > 0 || vExternalTeamMembersList.Count > 0) == true)
                                {
                                    // Internal members come first, then guests. For example,
                                    // members "a;b" and external "c" give three entries with roles
                                    // [], [] and ["guest"].
                                    List<Dictionary<string, object>> values = new List<Dictionary<string, object>>();
                                    foreach (string member in vTeamMembersList)
                                    {
                                        values.Add(AddMemberBody(member, ""));
                                    }

                                    foreach (string member in vExternalTeamMembersList)
                                    {
                                        values.Add(AddMemberBody(member, "guest"));
                                    }

                                    Dictionary<string, object> payload = new Dictionary<string, object>();
                                    payload = new Dictionary<string, object> { { "values", values } };

                                    // Allows four attempts. Failures at attempts one to three
                                    // leave 3, 2 and 1 retries; the fourth brings it to 0, logs
                                    // the warning, sleeps once more and ends the loop.
                                    int retries = 4;
                                    do 
                                    {
                                        try
                                        {
                                            // The URL is rebuilt on each attempt from the team id
                                            // that TeamsCreate returned.
                                            string url_add_team_member = "https://graph.microsoft.com/v1.0/teams/" + result + "/members/add";
                                            StringContent httpContent_add_member = new StringContent(JsonConvert.SerializeObject(payload, new JsonSerializerSettings
                                            {
                                                ContractResolver = new CamelCasePropertyNamesContractResolver()
                                            }), Encoding.UTF8, "application/json");

                                            // Blocking on .Result makes a failed add throw here so
                                            // the catch below counts it; the response text is not
                                            // used.
                                            string result_add_member = iMSTeams.AddTeamMember(url_add_team_member, httpContent_add_member).Result;
                                            break; // Success, exit loop
                                        }
                                        catch (Exception ex)
                                        {
                                            // Each failure costs one retry and a 2-second pause,
                                            // including the last, so four failures add about 8
                                            // seconds of sleep.
                                            retries--;
                                            if (retries == 0)
                                            {
                                                // Reaching zero only logs a warning. Success is
                                                // still decided by the team id below, so a team
                                                // whose members could not be added still reports
                                                // success.
                                                BookmarkTrackData(bookmarkId, $"Warning: Failed to add team members after 4 attempts. {GetDetailedErrorMessage(ex)}");
                                            }
                                            System.Threading.Thread.Sleep(2000);
                                        }
                                    } while (retries > 0);
                                }

                                // Set Bookmark Data to track data
                                if (result != "")
                                {
                                    // A non-empty result counts as success and is passed on as
                                    // TeamId.
                                    BookmarkTrackData(bookmarkId, "Successfully");
                                    BookmarkSetValue(bookmarkId, Success, true);
                                    BookmarkSetValue(bookmarkId, TeamId, result);
                                }
                                else
                                {
                                    BookmarkTrackData(bookmarkId, "Team couldn't be created successfully!");
                                    BookmarkSetValue(bookmarkId, Success, false);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures of TeamsCreate surface here wrapped in an
                                // AggregateException by .Result, which GetDetailedErrorMessage
                                // expands into its inner exceptions. TeamId stays unset on this
                                // path.
                                string detailedError = GetDetailedErrorMessage(ex);
                                BookmarkTrackData(bookmarkId, $"Error: Team could not be created! {detailedError}");
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                ResumeBookmark(bookmarkId);
                            }
                        });

                        // Blocks the thread running Execute for ten seconds after the callback is
                        // handed off; results still flow only through the bookmark.
                        System.Threading.Thread.Sleep(10000);
                    }
                    else
                    {
                        // No bookmark exists on this path, so Execute returns right away and
                        // Success keeps whatever value it had.
                        TrackData("Error", "connection couldn't be established.", context);
                    }
                }
                catch (Exception e)
                {
                    // Errors raised before the callback is handed off, such as a failed
                    // Boolean.Parse, arrive here. Success is written only when TrackOutputs is
                    // "Yes". The exception is rethrown through ThrowException only when
                    // StopOnError is "Yes"; otherwise the workflow continues.
                    string detailedError = GetDetailedErrorMessage(e);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // TrackData and Success.Set can use the context directly because this code
                        // still runs inside Execute.
                        TrackData("Error", detailedError, context);
                        Success.Set(context, false);
                    }

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, e, "Execute");
                    }
                }
            }
        }

        /// <summary>
        /// Builds one entry of the members/add values list as a plain dictionary: the
        /// conversation-member type, a roles list and the user binding by UPN. An empty role gives
        /// an empty roles list, which makes an ordinary member. Any other text, here only "guest",
        /// becomes the single role. The member text is placed inside users('...') as given.
        /// </summary>
        private Dictionary<string, object> AddMemberBody(string member, string role)
        {
            if(role == "")
            {
                // Serialized, the two branches differ only in "roles":[] versus "roles":["guest"];
                // the other keys are identical.
                return new Dictionary<string, object> { { "@odata.type", "#microsoft.graph.aadUserConversationMember" }, { "roles", new List<string> { } }, { "user@odata.bind", $"https://graph.microsoft.com/v1.0/users('{member}')" } };
            }
            else
            {
                return new Dictionary<string, object> { { "@odata.type", "#microsoft.graph.aadUserConversationMember" }, { "roles", new List<string> { role } }, { "user@odata.bind", $"https://graph.microsoft.com/v1.0/users('{member}')" } };
            }
        }

        /// <summary>
        /// Builds a multi-line report. It starts with the type and message, adds a repeat of the
        /// message for HttpRequestException, then either every inner exception of an
        /// AggregateException or the single InnerException, one level deep only, and finally a
        /// filtered stack trace. For example, an AggregateException wrapping an
        /// HttpRequestException gives lines for the aggregate, then one "  - HttpRequestException:
        /// ..." line.
        /// </summary>
        private string GetDetailedErrorMessage(Exception ex)
        {
            StringBuilder errorMessage = new StringBuilder();
            errorMessage.AppendLine($"Exception Type: {ex.GetType().Name}");
            errorMessage.AppendLine($"Message: {ex.Message}");

            // An HTTP failure shows its message twice, under the Message and HTTP Error labels.
            if (ex is HttpRequestException httpEx)
            {
                errorMessage.AppendLine($"HTTP Error: {httpEx.Message}");
            }

            // An aggregate that has inner exceptions takes this branch, so its InnerException is
            // not reported a second time by the else branch.
            if (ex is AggregateException aggregateEx && aggregateEx.InnerExceptions.Count > 0)
            {
                errorMessage.AppendLine("Inner Exceptions:");
                foreach (var inner in aggregateEx.InnerExceptions)
                {
                    errorMessage.AppendLine($"  - {inner.GetType().Name}: {inner.Message}");
                }
            }
            else if (ex.InnerException != null)
            {
                errorMessage.AppendLine($"Inner Exception: {ex.InnerException.GetType().Name}: {ex.InnerException.Message}");
            }

            // Add stack trace (first few lines for context)
            if (!string.IsNullOrEmpty(ex.StackTrace))
            {
                // When the filter finds no matching lines the Stack Trace line is left out
                // entirely.
                var stackLines = GetRelevantStackTrace(ex.StackTrace);
                if (!string.IsNullOrEmpty(stackLines))
                {
                    errorMessage.AppendLine($"Stack Trace: {stackLines}");
                }
            }

            return errorMessage.ToString();
        }

        /// <summary>
        /// Keeps at most three stack lines, in their original order, that mention MSTeams,
        /// TeamsCreate, HttpClient or Graph, matched case-sensitively, and joins them with " | ".
        /// For example, five lines of which the second and fourth match give "line2 | line4".
        /// </summary>
        private string GetRelevantStackTrace(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace))
                return string.Empty;

            // Get first 3 relevant lines from stack trace that contain our code
            var lines = stackTrace.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var relevantLines = lines.Where(line =>
                line.Contains("MSTeams") ||
                line.Contains("TeamsCreate") ||
                line.Contains("HttpClient") ||
                line.Contains("Graph")
            ).Take(3);

            // string.Join over an empty sequence returns an empty string, which the caller treats
            // as no stack trace.
            return string.Join(" | ", relevantLines);
        }
    }
}
