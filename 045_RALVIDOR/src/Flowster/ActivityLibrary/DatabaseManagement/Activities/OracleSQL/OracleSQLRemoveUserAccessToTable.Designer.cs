using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    [DisplayName("Remove User Access From Table")]
    [CustomDescription("Removes privileges for an user to a table")]
    [Designer(typeof(MySQLRemoveUserAccessToDBDesigner))]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolbox(true)]
    public sealed partial class OracleSQLRemoveUserAccessToTable
    {
        [DefaultValue(typeof(string), "")]
        [RequiredArgument]
        [DisplayName("UserNameToBeRemoved")]
        [Description("Enter the name of the user that will have denied permissions")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> UserNameToBeRemoved { get; set; }
        
        [DefaultValue(typeof(string), "")]
        [RequiredArgument]
        [DisplayName("Table Name")]
        [Description("Enter the name of the table that the user will have denied permissions")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> table { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Connection")]
        [Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<object> session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<bool> Output { get; set; }
    }
}
