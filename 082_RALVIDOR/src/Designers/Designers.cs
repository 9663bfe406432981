using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers
{
    // The designers the activities name with [Designer(typeof(...))], in their plainest form.
    public class GetContactsDesigner : ActivityDesigner { }

    public class CreateContactDesigner : ActivityDesigner { }

    public class DeleteContactDesigner : ActivityDesigner { }

    public class GetMessagesDesigner : ActivityDesigner { }

    public class LotusNotesConnectionDesigner : ActivityDesigner { }
}
