/*
 * Holds two public static, writable settings shared by every caller in the process: a reference
 * limit and a list of DTO type names. Neither is const or readonly, so any code can change them at
 * run time.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DTO.Assemblers
{
    public class GlobalsData
    {
        public GlobalsData()
        {
        }

        public static int MaxReferences = 4;

        /// <summary>
        /// Names eleven parameter DTO types, each the element type of a DbSet in
        /// FlowsterDatabaseContextEntities, but not WF_Parameter_DTO itself. Entries are plain
        /// strings, so a renamed class no longer matches its entry unless the string is changed
        /// too.
        /// </summary>
        public static List<string> circularReferences = new List<string>() { "WF_Parameter_Config_DTO",
                                                            "WF_Parameter_Value_DTO",
                                                            "WF_Parameter_AD_DataSource_DTO",
                                                            "WF_Parameter_Group_DTO",
                                                            "WF_Parameter_Powershell_DTO",
                                                            "WF_Parameter_SQL_DataSource_DTO",
                                                            "WF_Parameter_SSH_DTO",
                                                            "WF_Parameter_TestValue_DTO",
                                                            "WF_Parameter_VMPicker_DataSource_DTO",
                                                            "WF_Parameter_VMwareHostPicker_DataSource_DTO",
                                                            "WF_Parameter_WMI_DataSource_DTO"};
    }
}
