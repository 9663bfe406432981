// The activity designers the [Designer(typeof(...))] attributes name: WPF views, in their plainest form.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Designers
{
    public class CmdDesigner : ActivityDesigner { }

    public class ConnectToRDCDesigner : ActivityDesigner { }

    public class CreateLocalUserDesigner : ActivityDesigner { }

    public class DeleteScheduledTaskDesigner : ActivityDesigner { }

    public class DisconnectRDCDesigner : ActivityDesigner { }

    public class GetDiskUsageDesigner : ActivityDesigner { }

    public class GetSessionIDDesigner : ActivityDesigner { }

    public class ScheduleDailyTaskDesigner : ActivityDesigner { }

    public class ScheduleHourlyTaskDesigner : ActivityDesigner { }

    public class ScheduleMonthlyTaskDesigner : ActivityDesigner { }

    public class ScheduleWeeklyTaskDesigner : ActivityDesigner { }

    public class UpdateMstPropertyDesigner : ActivityDesigner { }

    public class getEnvironmentUserDesigner : ActivityDesigner { }
}
