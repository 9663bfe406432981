using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers
{
    // The designers the activities name with [Designer(typeof(...))], in their plainest form.
    public class AddAndroidPhoneDesigner : ActivityDesigner { }

    public class AddCallPickupGroupDesigner : ActivityDesigner { }

    public class AddDeviceProfileDesigner : ActivityDesigner { }

    public class AddHuntListDesigner : ActivityDesigner { }

    public class AddHuntPilotDesigner : ActivityDesigner { }

    public class AddIphoneDesigner : ActivityDesigner { }

    public class AddLineDesigner : ActivityDesigner { }

    public class AddLineExtendedDesigner : ActivityDesigner { }

    public class AddLineGroupDesigner : ActivityDesigner { }

    public class AddPhoneDesigner : ActivityDesigner { }

    public class AddPhonenumberToLineGroupDesigner : ActivityDesigner { }

    public class AddSoftphoneDesigner : ActivityDesigner { }

    public class AddUserDesigner : ActivityDesigner { }

    public class ConnectToCiscoCallManagerDesigner : ActivityDesigner { }

    public class DisconnectFromCiscoCallManagerDesigner : ActivityDesigner { }

    public class EditCallPickupGroupDesigner : ActivityDesigner { }

    public class EditDeviceProfileDesigner : ActivityDesigner { }

    public class EditDeviceProfileExtendedDesigner : ActivityDesigner { }

    public class EditHuntListDesigner : ActivityDesigner { }

    public class EditHuntPilotDesigner : ActivityDesigner { }

    public class EditLineDesigner : ActivityDesigner { }

    public class EditLineGroupDesigner : ActivityDesigner { }

    public class EditPhoneDesigner : ActivityDesigner { }

    public class GetCallPickupGroupDesigner : ActivityDesigner { }

    public class GetDeviceProfileDesigner : ActivityDesigner { }

    public class GetHuntListDesigner : ActivityDesigner { }

    public class GetHuntPilotDesigner : ActivityDesigner { }

    public class GetLineDesigner : ActivityDesigner { }

    public class GetLineGroupDesigner : ActivityDesigner { }

    public class GetPhoneDesigner : ActivityDesigner { }

    public class ListLineDesigner : ActivityDesigner { }

    public class RemoveCallPickupGroupDesigner : ActivityDesigner { }

    public class RemoveDeviceProfileDesigner : ActivityDesigner { }

    public class RemoveHuntListDesigner : ActivityDesigner { }

    public class RemoveHuntPilotDesigner : ActivityDesigner { }

    public class RemoveLineDesigner : ActivityDesigner { }

    public class RemoveLineGroupDesigner : ActivityDesigner { }

    public class RemovePhoneDesigner : ActivityDesigner { }

    public class RemovePhonenumberFromLineGroupDesigner : ActivityDesigner { }

}
