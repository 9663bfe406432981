using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes
{
    // The team resource of Microsoft Graph as Team Create sends it (POST /teams); the property
    // names are Graph's once serialized in camel case.

    public class Teams
    {
        public string visibility { get; set; }

        public string displayName { get; set; }

        public string description { get; set; }

        public List<teamsChannel> channels { get; set; }

        public memberSettings memberSettings { get; set; }

        public guestSettings guestSettings { get; set; }

        public funSettings funSettings { get; set; }

        public messagingSettings messagingSettings { get; set; }

        public discoverySettings discoverySettings { get; set; }
    }

    public class teamsChannel
    {
        public string DisplayName { get; set; }

        public bool IsFavoriteByDefault { get; set; }

        public string Description { get; set; }
    }

    public class memberSettings
    {
        public bool AllowCreateUpdateChannels { get; set; }

        public bool AllowDeleteChannels { get; set; }

        public bool AllowAddRemoveApps { get; set; }

        public bool AllowCreateUpdateRemoveTabs { get; set; }

        public bool AllowCreateUpdateRemoveConnectors { get; set; }
    }

    public class guestSettings
    {
        public bool AllowCreateUpdateChannels { get; set; }

        public bool AllowDeleteChannels { get; set; }
    }

    public class funSettings
    {
        public bool AllowGiphy { get; set; }

        public string GiphyContentRating { get; set; }

        public bool AllowStickersAndMemes { get; set; }

        public bool AllowCustomMemes { get; set; }
    }

    public class messagingSettings
    {
        public bool AllowUserEditMessages { get; set; }

        public bool AllowUserDeleteMessages { get; set; }

        public bool AllowOwnerDeleteMessages { get; set; }

        public bool AllowTeamMentions { get; set; }

        public bool AllowChannelMentions { get; set; }
    }

    public class discoverySettings
    {
        public bool showInTeamsSearchAndSuggestions { get; set; }
    }
}
