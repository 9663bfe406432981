// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers
{
    public class DCAddClientDesigner : ActivityDesigner
    {
    }

    public class DCAddLogicalUnitDesigner : ActivityDesigner
    {
    }

    public class DCCreatevDiskDesigner : ActivityDesigner
    {
    }

    public class DCDisableWriteCacheDesigner : ActivityDesigner
    {
    }

    public class DCEnableWriteCacheDesigner : ActivityDesigner
    {
    }

    public class DCGetCacheSizeDesigner : ActivityDesigner
    {
    }

    public class DCGetClientDesigner : ActivityDesigner
    {
    }

    public class DCGetDiskPoolDesigner : ActivityDesigner
    {
    }

    public class DCGetMirrorsDesigner : ActivityDesigner
    {
    }

    public class DCGetNonSharedPoolsDesigner : ActivityDesigner
    {
    }

    public class DCGetPathStateDesigner : ActivityDesigner
    {
    }

    public class DCGetPhysicalDiskDesigner : ActivityDesigner
    {
    }

    public class DCGetPortDesigner : ActivityDesigner
    {
    }

    public class DCGetServerDesigner : ActivityDesigner
    {
    }

    public class DCGetServerStateDesigner : ActivityDesigner
    {
    }

    public class DCGetServersDesigner : ActivityDesigner
    {
    }

    public class DCGetSharedPoolsDesigner : ActivityDesigner
    {
    }

    public class DCGetvDiskDesigner : ActivityDesigner
    {
    }

    public class DCGetvDisksLatencyDesigner : ActivityDesigner
    {
    }

    public class DCListDiskPoolsDesigner : ActivityDesigner
    {
    }

    public class DCListPhysicalDisksDesigner : ActivityDesigner
    {
    }

    public class DCListPortsDesigner : ActivityDesigner
    {
    }

    public class DCListServersDesigner : ActivityDesigner
    {
    }

    public class DCListVirtualDiskDesigner : ActivityDesigner
    {
    }

    public class DCListvDisksDesigner : ActivityDesigner
    {
    }

    public class DCMoveLogicalDiskDesigner : ActivityDesigner
    {
    }

    public class DCMoveVDiskDesigner : ActivityDesigner
    {
    }

    public class DCRegisterHostDesigner : ActivityDesigner
    {
    }

    public class DCRemovevDiskDesigner : ActivityDesigner
    {
    }

    public class DCServeVDiskDesigner : ActivityDesigner
    {
    }

    public class DCSetCacheSizeDesigner : ActivityDesigner
    {
    }

    public class DCSetClientPropertiesDesigner : ActivityDesigner
    {
    }

    public class DCStartServerDesigner : ActivityDesigner
    {
    }

    public class DCStopServerDesigner : ActivityDesigner
    {
    }

    public class DCUnregisterHostDesigner : ActivityDesigner
    {
    }

    public class DCUnservevDiskDesigner : ActivityDesigner
    {
    }

    public class DCUploadSupportBundleDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromDataCoreDesigner : ActivityDesigner
    {
    }

    public class StartDistributionPlanDesigner : ActivityDesigner
    {
    }

    public class DCListLogicalUnitsDesigner : ActivityDesigner
    {
    }

    public class DCRemoveLogicalUnitDesigner : ActivityDesigner
    {
    }

    public class DCSetVDiskPropertiesDesigner : ActivityDesigner
    {
    }
}
