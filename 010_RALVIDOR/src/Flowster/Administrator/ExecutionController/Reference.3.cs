// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.ExecutionController {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApprovalDetailsStatus", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionAgent.Cl" +
        "asses")]
    public enum ApprovalDetailsStatus : int {
        
        [System.Runtime.Serialization.EnumMember()]
        toBeApproved = 0,
        
        [System.Runtime.Serialization.EnumMember()]
        approved = 1,
        
        [System.Runtime.Serialization.EnumMember()]
        denied = 2,
        
        [System.Runtime.Serialization.EnumMember()]
        expired = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomControlType", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration" +
        ".DataContracts")]
    public enum CustomControlType : int {
        
        [System.Runtime.Serialization.EnumMember()]
        TextBox = 1,
        
        [System.Runtime.Serialization.EnumMember()]
        ComboBox = 2,
        
        [System.Runtime.Serialization.EnumMember()]
        ADPicker = 3,
        
        [System.Runtime.Serialization.EnumMember()]
        VMPicker = 4,
        
        [System.Runtime.Serialization.EnumMember()]
        DateTimePicker = 5,
        
        [System.Runtime.Serialization.EnumMember()]
        FileBrowser = 6,
        
        [System.Runtime.Serialization.EnumMember()]
        LoggedUser = 7,
        
        [System.Runtime.Serialization.EnumMember()]
        PasswordBox = 8,
        
        [System.Runtime.Serialization.EnumMember()]
        CloudParam = 9,
        
        [System.Runtime.Serialization.EnumMember()]
        CheckBox = 10,
        
        [System.Runtime.Serialization.EnumMember()]
        VMwareHostPicker = 11,
        
        [System.Runtime.Serialization.EnumMember()]
        ADUsersSelector = 12,
        
        [System.Runtime.Serialization.EnumMember()]
        Slider = 13,
        
        [System.Runtime.Serialization.EnumMember()]
        Grid = 14,
        
        [System.Runtime.Serialization.EnumMember()]
        SystemInfo = 15,
        
        [System.Runtime.Serialization.EnumMember()]
        TimePicker = 16,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataSourceType", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration." +
        "DataContracts")]
    public enum DataSourceType : int {
        
        [System.Runtime.Serialization.EnumMember()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMember()]
        SQL = 1,
        
        [System.Runtime.Serialization.EnumMember()]
        AD = 2,
        
        [System.Runtime.Serialization.EnumMember()]
        VM = 3,
        
        [System.Runtime.Serialization.EnumMember()]
        PS = 4,
        
        [System.Runtime.Serialization.EnumMember()]
        WMI = 7,
        
        [System.Runtime.Serialization.EnumMember()]
        SSH = 8,
        
        [System.Runtime.Serialization.EnumMember()]
        VMwareHostPicker = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupChildType", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration." +
        "DataContracts")]
    public enum GroupChildType : int {
        
        [System.Runtime.Serialization.EnumMember()]
        User = 1,
        
        [System.Runtime.Serialization.EnumMember()]
        Group = 2,
        
        [System.Runtime.Serialization.EnumMember()]
        LocalUser = 3,
        
        [System.Runtime.Serialization.EnumMember()]
        LocalGroup = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration." +
        "DataContracts")]
    public enum GroupTypeEnum : int {
        
        [System.Runtime.Serialization.EnumMember()]
        AdminGroup = 0,
        
        [System.Runtime.Serialization.EnumMember()]
        UserGroup = 1,
    }
}
