/*
 * Declares a timestamp query that callers can compose further, and an async read of an approval
 * detail's stored parameter bytes.
 */
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Data.Common;

namespace RALVIDOR.Flowster.WFManagementService.Interfaces
{
    public partial interface IWFManagementService
    {
        IQueryable<WfTimestamp> GetWfTimestampQuery();
        Task<byte[]> GetParametersFromDb(int idApprovalDetail);
        
    }
}
