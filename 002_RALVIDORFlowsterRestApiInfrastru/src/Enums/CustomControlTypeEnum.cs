/*
 * Lists the control kinds a parameter can be shown with, serialized under the contract name
 * CustomControlType. Values 1 to 16 match the CustomControlType enum in the Administration data
 * contracts, and TermsOfUse, MultipleTextbox and Credential add 17 to 19. No member has the value
 * 0, so an unset field holds an unnamed value.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    [DataContract(Name = "CustomControlType")]
    public enum CustomControlTypeEnum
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
        TimePicker = 16,
        [EnumMember]
        TermsOfUse = 17,
        [EnumMember]
        MultipleTextbox = 18,
        [EnumMember]
        Credential = 19
    }

}
