// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Designers
{
    public class ConnectToExchangeServerDesigner : ActivityDesigner
    {
    }

    public class ConnectToMailboxDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromExchangeServerDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromMailboxDesigner : ActivityDesigner
    {
    }

    public class EWSCopyItemDesigner : ActivityDesigner
    {
    }

    public class EWSCreateAppointmentDesigner : ActivityDesigner
    {
    }

    public class EWSCreateContactGroupDesigner : ActivityDesigner
    {
    }

    public class EWSCreateDraftEmailDesigner : ActivityDesigner
    {
    }

    public class EWSCreateMailboxDesigner : ActivityDesigner
    {
    }

    public class EWSCreateTaskDesigner : ActivityDesigner
    {
    }

    public class EWSDisableMailboxDesigner : ActivityDesigner
    {
    }

    public class EWSEditMailboxDesigner : ActivityDesigner
    {
    }

    public class EWSEnableMailboxDesigner : ActivityDesigner
    {
    }

    public class EWSGetAppointmentDesigner : ActivityDesigner
    {
    }

    public class EWSGetContactGroupsDesigner : ActivityDesigner
    {
    }

    public class EWSGetContactsDesigner : ActivityDesigner
    {
    }

    public class EWSGetEmailDesigner : ActivityDesigner
    {
    }

    public class EWSGetMailboxDesigner : ActivityDesigner
    {
    }

    public class EWSListMailboxesDesigner : ActivityDesigner
    {
    }

    public class EWSMoveItemDesigner : ActivityDesigner
    {
    }

    public class EWSRemoveMailboxDesigner : ActivityDesigner
    {
    }

    public class EWSdeleteItemDesigner : ActivityDesigner
    {
    }

    public class EWSforwardEmailDesigner : ActivityDesigner
    {
    }

    public class EWSreplyToEmailDesigner : ActivityDesigner
    {
    }

    public class EWSsetOoOfEmailDesigner : ActivityDesigner
    {
    }

    public class EWSupdateEmailDesigner : ActivityDesigner
    {
    }

    public class GetEmailsDesigner : ActivityDesigner
    {
    }

    public class sendEmailDesigner : ActivityDesigner
    {
    }
}

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.AutoKAS
{
    public class AddMailAccountDesigner : ActivityDesigner
    {
    }

    public class ConnectToAutoKASDesigner : ActivityDesigner
    {
    }

    public class DeleteMailAcountDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromAutoKASDesigner : ActivityDesigner
    {
    }

    public class GetMailAcountsDesigner : ActivityDesigner
    {
    }

    public class UpdateMailAccountDesigner : ActivityDesigner
    {
    }
}
