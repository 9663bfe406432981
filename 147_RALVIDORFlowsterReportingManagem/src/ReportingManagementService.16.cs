using System;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace RALVIDOR.Flowster.ReportingManagementService {
  public partial class ReportingManagementService : Interfaces.IReportingManagementService, IDisposable {
  }
}
