using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers
{
    /// <summary>
    /// The designers the activities name with [Designer(typeof(...))], in their plainest form.
    /// </summary>
    public class IPMIConnectionDesigner : ActivityDesigner { }

    public class GetContactsDesigner : ActivityDesigner { }

    public class GetMessagesDesigner : ActivityDesigner { }

    public class CreateContactDesigner : ActivityDesigner { }
}
