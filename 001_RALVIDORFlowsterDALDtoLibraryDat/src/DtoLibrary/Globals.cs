/*
 * Holds two process-wide settings as public static fields: an integer set to 4 and a list of
 * eleven type-name strings, each ending in "_DTO".
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.DtoLibrary

{
    public static class Globals
    {
        public static int MaxReferences = 4;
        /// <summary>
        /// Neither this list nor the integer above is readonly, so any caller can reassign them or
        /// change the list's contents at runtime.
        /// </summary>
        public static List<string> CircularReferences = new List<string>()
        {
            "WF_Parameter_Config_DTO",
            "WF_Parameter_Value_DTO",
            "WF_Parameter_AD_DataSource_DTO",
            "WF_Parameter_Group_DTO",
            "WF_Parameter_Powershell_DTO",
            "WF_Parameter_SQL_DataSource_DTO",
            "WF_Parameter_SSH_DTO",
            "WF_Parameter_TestValue_DTO",
            "WF_Parameter_VMPicker_DataSource_DTO",
            "WF_Parameter_VMwareHostPicker_DataSource_DTO",
            "WF_Parameter_WMI_DataSource_DTO"
        };
    }
}
