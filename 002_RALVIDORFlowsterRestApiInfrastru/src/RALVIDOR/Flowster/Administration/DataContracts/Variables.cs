/*
 * Declares the two enums of the Administration data contracts, under the contract names
 * CustomControlType and DataSourceType.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// Stops at TimePicker (16). CustomControlTypeEnum shares this contract name and these values
    /// and adds 17 to 19, so values above 16 have no name here.
    /// </summary>
    [DataContract(Name = "CustomControlType")]
    public enum CustomControlType
    {
        [EnumMember]
        TextBox = 1,
        [EnumMember]
        ComboBox = 2,
        [EnumMember]
        ADPicker = 3,
        [EnumMember]
        VMPicker = 4,
        [EnumMember]
        DateTimePicker = 5,
        [EnumMember]
        FileBrowser = 6,
        [EnumMember]
        LoggedUser = 7,
        [EnumMember]
        PasswordBox = 8,
        [EnumMember]
        CloudParam = 9,
        [EnumMember]
        CheckBox = 10,
        [EnumMember]
        VMwareHostPicker = 11,
        [EnumMember]
        ADUsersSelector = 12,
        [EnumMember]
        Slider = 13,
        [EnumMember]
        Grid = 14,
        [EnumMember]
        SystemInfo = 15,
        [EnumMember]
        TimePicker = 16
    }


    /// <summary>
    /// Shares its contract name and values with DataSourceTypeEnum up to VMwareHostPicker (9), but
    /// lacks JavaScript and Python; both enums skip 5 and 6.
    /// </summary>
    [DataContract(Name = "DataSourceType")]
    public enum DataSourceType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        SQL = 1,
        [EnumMember]
        AD = 2,
        [EnumMember]
        VM = 3,
        [EnumMember]
        PS = 4,
        [EnumMember]
        WMI = 7,
        [EnumMember]
        SSH = 8,
        [EnumMember]
        VMwareHostPicker = 9
    }

}
