// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Designers
{
    public class CreateChangeRequestDesigner : ActivityDesigner { }

    public class CreateErrorObjectDesigner : ActivityDesigner { }

    public class CreateIncidentDesigner : ActivityDesigner { }

    public class CreateTicketDesigner : ActivityDesigner { }

    public class GetObjectDesigner : ActivityDesigner { }

    public class GetTokenDesigner : ActivityDesigner { }

    public class ReturnErrorMessageDesigner : ActivityDesigner { }

    public class ReturnSuccessMessageDesigner : ActivityDesigner { }

    public class USUChangeObjectDesigner : ActivityDesigner { }
}
