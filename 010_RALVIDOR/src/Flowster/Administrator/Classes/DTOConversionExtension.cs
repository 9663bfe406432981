/*
 * Rewrites serialized XML as plain text so that WF_Parameter type names written with a namespace
 * prefix gain a _DTO suffix, lining them up with _DTO contract names such as those
 * DTOContractResolver resolves. The work is pure string replacement, with no XML parsing.
 */
namespace RALVIDOR.Flowster.Administrator.Classes
{
    public static class DTOConversionExtension
    {
        /// <summary>
        /// Returns a new string and leaves the input unchanged. Calling it on a null string throws
        /// NullReferenceException at the first Replace.
        /// </summary>
        public static string ApplyDTO(this string serializedXML)
        {
            // Twelve names are handled, each in three forms: followed by '>' for end tags and tags
            // without attributes, by a space for start tags with attributes, and by a double quote
            // for attribute values such as a type attribute. The leading colon and trailing
            // delimiter make each pattern match only the whole prefixed name, so ':WF_Parameter>'
            // never hits ':WF_Parameter_SSH>', and names already suffixed are not suffixed again.
            // Example: <a:WF_Parameter_SSH> becomes <a:WF_Parameter_SSH_DTO>, and
            // i:type="a:WF_Parameter" becomes i:type="a:WF_Parameter_DTO". Names without a prefix
            // are left alone, and matching text inside element content is rewritten too.
            return 
                serializedXML.Replace(":WF_Parameter_SQL_DataSource>", ":WF_Parameter_SQL_DataSource_DTO>")
                             .Replace(":WF_Parameter_WMI_DataSource>", ":WF_Parameter_WMI_DataSource_DTO>")
                             .Replace(":WF_Parameter_SSH>", ":WF_Parameter_SSH_DTO>")
                             .Replace(":WF_Parameter_AD_DataSource>", ":WF_Parameter_AD_DataSource_DTO>")
                             .Replace(":WF_Parameter>", ":WF_Parameter_DTO>")
                             .Replace(":WF_Parameter_Powershell>", ":WF_Parameter_Powershell_DTO>")
                             .Replace(":WF_Parameter_VMPicker_DataSource>", ":WF_Parameter_VMPicker_DataSource_DTO>")
                             .Replace(":WF_Parameter_Config>", ":WF_Parameter_Config_DTO>")
                             .Replace(":WF_Parameter_Value>", ":WF_Parameter_Value_DTO>")
                             .Replace(":WF_Parameter_VMwareHostPicker_DataSource>", ":WF_Parameter_VMwareHostPicker_DataSource_DTO>")
                             .Replace(":WF_Parameter_TestValue>", ":WF_Parameter_TestValue_DTO>")
                             .Replace(":WF_Parameter_Group>", ":WF_Parameter_Group_DTO>")
                             .Replace(":WF_Parameter_SQL_DataSource ", ":WF_Parameter_SQL_DataSource_DTO ")
                             .Replace(":WF_Parameter_WMI_DataSource ", ":WF_Parameter_WMI_DataSource_DTO ")
                             .Replace(":WF_Parameter_SSH ", ":WF_Parameter_SSH_DTO ")
                             .Replace(":WF_Parameter_AD_DataSource ", ":WF_Parameter_AD_DataSource_DTO ")
                             .Replace(":WF_Parameter ", ":WF_Parameter_DTO ")
                             .Replace(":WF_Parameter_Powershell ", ":WF_Parameter_Powershell_DTO ")
                             .Replace(":WF_Parameter_VMPicker_DataSource ", ":WF_Parameter_VMPicker_DataSource_DTO ")
                             .Replace(":WF_Parameter_Config ", ":WF_Parameter_Config_DTO ")
                             .Replace(":WF_Parameter_Value ", ":WF_Parameter_Value_DTO ")
                             .Replace(":WF_Parameter_VMwareHostPicker_DataSource ", ":WF_Parameter_VMwareHostPicker_DataSource_DTO ")
                             .Replace(":WF_Parameter_TestValue ", ":WF_Parameter_TestValue_DTO ")
                             .Replace(":WF_Parameter_Group ", ":WF_Parameter_Group_DTO ")
                             .Replace(":WF_Parameter_SQL_DataSource\"", ":WF_Parameter_SQL_DataSource_DTO\"")
                             .Replace(":WF_Parameter_WMI_DataSource\"", ":WF_Parameter_WMI_DataSource_DTO\"")
                             .Replace(":WF_Parameter_SSH\"", ":WF_Parameter_SSH_DTO\"")
                             .Replace(":WF_Parameter_AD_DataSource\"", ":WF_Parameter_AD_DataSource_DTO\"")
                             .Replace(":WF_Parameter\"", ":WF_Parameter_DTO\"")
                             .Replace(":WF_Parameter_Powershell\"", ":WF_Parameter_Powershell_DTO\"")
                             .Replace(":WF_Parameter_Value\"", ":WF_Parameter_Value_DTO\"")
                             .Replace(":WF_Parameter_VMPicker_DataSource\"", ":WF_Parameter_VMPicker_DataSource_DTO\"")
                             .Replace(":WF_Parameter_Config\"", ":WF_Parameter_Config_DTO\"")
                             .Replace(":WF_Parameter_Value\"", ":WF_Parameter_Value_DTO\"")
                             .Replace(":WF_Parameter_VMwareHostPicker_DataSource\"", ":WF_Parameter_VMwareHostPicker_DataSource_DTO\"")
                             .Replace(":WF_Parameter_TestValue\"", ":WF_Parameter_TestValue_DTO\"")
                             .Replace(":WF_Parameter_Group\"", ":WF_Parameter_Group_DTO\"");
        }
    }
}
