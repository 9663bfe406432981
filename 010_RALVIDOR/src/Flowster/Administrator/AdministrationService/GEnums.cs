using System.CodeDom;
using System.CodeDom.Compiler;
using System.Net.NetworkInformation;
using System.Resources;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.Xml.Serialization;


namespace RALVIDOR.Flowster.Administrator.AdministrationService
{
  [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "CustomControlType", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
  public enum CustomControlType : int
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
  }


  [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "DataSourceType", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
  public enum DataSourceType : int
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
    VMwareHostPicker = 9,
  }


  [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "GroupChildType", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
  public enum GroupChildType : int
  {

    [EnumMember]
    User = 1,

    [EnumMember]
    Group = 2,

    [EnumMember]
    LocalUser = 3,

    [EnumMember]
    LocalGroup = 4,
  }


  [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "GroupTypeEnum", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
  public enum GroupTypeEnum : int
  {

    [EnumMember]
    AdminGroup = 0,

    [EnumMember]
    UserGroup = 1,

    [EnumMember]
    ExecutionGroup = 2,
  }
}
