/*
 * Turns a dashboard gadget record and its configuration entries into what a dashboard page needs
 * to place and render one widget. The constructor copies the identity, type, configured flag and
 * grid position from the gadget. It picks the display and configuration partial view paths by the
 * numeric gadget type, then settles the widget's size, falling back to a per-type default wherever
 * the stored size is zero. Each instance gets a new Guid, so the Guid is not a stable key across
 * requests.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard
{
    public class WidgetViewModel
    {
        /// <summary>
        /// Builds the whole widget in one pass. gadgetVM must not be null, since its members are
        /// read right away. The configs sequence is kept as given, not copied or enumerated here,
        /// so a lazy query stays lazy until a view reads Configurations.
        /// </summary>
        public WidgetViewModel(DashboardGadgetVM gadgetVM, IEnumerable<DashboardGadgetConfigurationVM> configs, int dashboardId , bool requestConfiguration=false)
        {
            Id = gadgetVM.Id;
            // A fresh Guid is made on every construction, so two widgets built from the same
            // gadget share Id but never Guid.
            Guid = Guid.NewGuid();
            IsConfigured = gadgetVM.IsConfigured;
            Configurations = configs;
            Type = gadgetVM.Type;
            // Asking for configuration zeroes the sizes on the caller's gadgetVM object itself,
            // not just locally, so the switch below uses the type's defaults. For example, a type
            // 3 gadget stored at 14x20 comes out as 10x18, and gadgetVM stays at 0x0 afterwards.
            if (requestConfiguration) {
                gadgetVM.SizeX = 0;
                gadgetVM.SizeY = 0;
            }

            // Types 1 to 14 are the only handled values. Any other Type leaves PartialView and
            // ConfigPartialView null and SizeX and SizeY at 0, without an exception.
            switch (Type)
            {
                case 1: //WfExecutionUsageWidget
                    PartialView = "./Widgets/WfExecutionUsageWidget/_WfExecutionUsageWidgetPartial";
                    ConfigPartialView = "./Widgets/WfExecutionUsageWidget/_WfExecutionUsageWidgetConfigPartial";
                    // Each axis is settled on its own: a non-zero stored size is kept and a zero
                    // falls back to the default. So a type 1 gadget with SizeX 0 and SizeY 12
                    // becomes 10x12.
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 6;
                    break;
                case 2: //WfTopWidget
                    PartialView = "./Widgets/WfTopWidget/_WfTopWidgetPartial";
                    ConfigPartialView = "./Widgets/WfTopWidget/_WfTopWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 6;
                    break;
                case 3: //SqlWidget
                    PartialView = "./Widgets/SqlWidget/_SqlWidgetPartial";
                    ConfigPartialView = "./Widgets/SqlWidget/_SqlWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 18;
                    break;
                case 4: //PsWidget
                    PartialView = "./Widgets/PsWidget/_PsWidgetPartial";
                    ConfigPartialView = "./Widgets/PsWidget/_PsWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 18;
                    break;
                case 5: //SshWidget
                    PartialView = "./Widgets/SshWidget/_SshWidgetPartial";
                    ConfigPartialView = "./Widgets/SshWidget/_SshWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 18;
                    break;
                case 6: //IFrameWidget
                    PartialView = "./Widgets/IFrameWidget/_IFrameWidgetPartial";
                    ConfigPartialView = "./Widgets/IFrameWidget/_IFrameWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 8;
                    break;
                case 7://WfCounterWidget
                    PartialView = "./Widgets/WfCounterWidget/_WfCounterWidgetPartial";
                    ConfigPartialView = "./Widgets/WfCounterWidget/_WfCounterWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 6;
                    break;
                case 8://WfStatusWidget
                    PartialView = "./Widgets/WfStatusWidget/_WfStatusWidgetPartial";
                    ConfigPartialView = "./Widgets/WfStatusWidget/_WfStatusWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 6;
                    break;
                case 9://WfApprovalRequestsWidget
                    PartialView = "./Widgets/WfApprovalRequestsWidget/_WfApprovalRequestsWidgetPartial";
                    ConfigPartialView = "./Widgets/WfApprovalRequestsWidget/_WfApprovalRequestsWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 6;
                    break;
                case 10://UsersCounterWidget
                    PartialView = "./Widgets/UsersCounterWidget/_UsersCounterWidgetPartial";
                    ConfigPartialView = "./Widgets/UsersCounterWidget/_UsersCounterWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 6;
                    break;
                case 11: //WfExecutionsWidget
                    PartialView = "./Widgets/WfExecutionsWidget/_WfExecutionsWidgetPartial";
                    ConfigPartialView = "./Widgets/WfExecutionsWidget/_WfExecutionsWidgetConfigPartial";
                    // Type 11 has the largest default, 20 wide by 10 high; every other type
                    // defaults to width 10.
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 20;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 10;
                    break;
                case 12: //PythonWidget
                    PartialView = "./Widgets/PythonWidget/_PythonWidgetPartial";
                    ConfigPartialView = "./Widgets/PythonWidget/_PythonWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 18;
                    break;
                case 13: //WMIWidget
                    PartialView = "./Widgets/WMIWidget/_WMIWidgetPartial";
                    ConfigPartialView = "./Widgets/WMIWidget/_WMIWidgetConfigPartial";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 18;
                    break;
                case 14: //ChartExecutionInfoPartial
                    // Unlike the other cases, type 14 uses app-rooted paths with the .cshtml
                    // extension. Its configuration view names the WfExecutionUsageWidget
                    // configuration partial, as type 1 does, with the same 10x6 default size.
                    PartialView = "~/Views/Integrations/ChartExecutionInfoPartial.cshtml";
                    ConfigPartialView = "~/Views/Dashboard/Widgets/WfExecutionUsageWidget/_WfExecutionUsageWidgetConfigPartial.cshtml";
                    SizeX = gadgetVM.SizeX != 0 ? gadgetVM.SizeX : 10;
                    SizeY = gadgetVM.SizeY != 0 ? gadgetVM.SizeY : 6;
                    break;
            }
            // Row and Col are copied as stored whatever requestConfiguration is, so configuration
            // resets only the size, not the position.
            Row = gadgetVM.Row;
            Col = gadgetVM.Col;
            DashboardId = dashboardId;
        }

        public int Id { get; set; }
        public Guid Guid { get; set; }
        public int DashboardId { get; set; }
        public bool IsConfigured { get; set; }
        public IEnumerable<DashboardGadgetConfigurationVM> Configurations { get; set; }
        public int Type { get; set; }
        public string PartialView { get; set; }
        public string ConfigPartialView { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        public int SizeX { get; set; }
        public int SizeY { get; set; }
    }
}
