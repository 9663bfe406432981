using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    [CustomDescription("Inserts Row(s) on a Oracle SQL database table")]
    [Designer(typeof(MySQLQueryInsertDesigner))]
    [DisplayName("Insert Row(s) into Table")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    public sealed partial class OracleSQLQueryInsert
    {
        [DefaultValue(typeof(string), "")]
        [DisplayName("Connection")]
        [Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<object> session { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Table")]
        [Description("Enter the table name where the row(s) will be inserted")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> table { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Fields")]
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','. For example: Name,Status ")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> fields { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Values")]
        [Description("Enter values for specified fields in Fields parameter. If you enter more than one you should separate them with ','. If you have more values each should be placed in the same order as you add the fields.For example: Test,1")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> fieldValues { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Last ID")]
        [Description("Outputs the last row inserted ID")]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<string> Output { get; set; }
    }
}
