/*
 * A short description of a parameter: its save type, id, optional and hidden flags, help text,
 * display name and translations.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ParameterSmallInfoVM
    {
        public SaveType Type { get; set; }
        public int Id { get; set; }
        public bool IsOptional { get; set; }
        public string Help { get; set; }
        public string DisplayName { get; set; }
        public bool IsHidden { get; set; }
        public List<WfParameterTranslation> WfParameterTranslations { get; set; }
    }
}
