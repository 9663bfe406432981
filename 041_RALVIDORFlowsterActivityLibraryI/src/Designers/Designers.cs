// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers
{
    public class AddHostDesigner : ActivityDesigner
    {
    }

    public class ConnectToInfobloxDesigner : ActivityDesigner
    {
    }

    public class DeleteIPReservationDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromInfobloxDesigner : ActivityDesigner
    {
    }

    public class GetDhcpInfoDesigner : ActivityDesigner
    {
    }

    public class GetDnsAddressDesigner : ActivityDesigner
    {
    }

    public class GetFreeIPAddressDesigner : ActivityDesigner
    {
    }

    public class GetGatewayAddressDesigner : ActivityDesigner
    {
    }

    public class GetNetworkAreaConfigurationDesigner : ActivityDesigner
    {
    }

    public class ListDnsAddressesDesigner : ActivityDesigner
    {
    }

    public class ListGatewayAddressesDesigner : ActivityDesigner
    {
    }

    public class ReserveIPDesigner : ActivityDesigner
    {
    }
}
