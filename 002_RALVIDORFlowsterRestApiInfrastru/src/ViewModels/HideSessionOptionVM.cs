/*
 * Holds a chosen session-hiding option together with the selected user ids and group ids.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class HideSessionOptionVM
    {
        public OptionHideSessionValue SelectedOption { get; set; }
        public List<int> SelectedUserIds{ get; set; }
        public List<int> SelectedGroupIds{ get; set; }
    }
}
