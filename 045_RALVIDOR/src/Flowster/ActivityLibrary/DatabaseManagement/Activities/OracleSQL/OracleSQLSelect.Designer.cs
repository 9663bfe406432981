using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    [CustomDescription("Selects and returns Row(s) from a OracleSQL  database table")]
    [Designer(typeof(MySQLSelectDesigner))]
    [DisplayName("Select Row(s) from Table")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    public sealed partial class OracleSQLSelect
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
        [DisplayName("Distinct")]
        [Description("Choose whether the returned values should be distinct ")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string distinct { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Table")]
        [Description("Enter table name on which to run the select")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> table { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("WHERE")]
        [Description("Enter the Where statement. For example: ID>2 where ID is a column header")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> where { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Order by")]
        [Description("Enter the column header that you want to result to be ordered by")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> orderBy { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Order by direction")]
        [Description("Choose to order the resulted rows in ASC or DESC direction. It will be ignored if Order By is not set")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.SortDirectionEditor, TalveNix.Common", typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> orderByDirection { get; set; }

        [DefaultValue(typeof(string), "")]
        [DisplayName("Fields")]
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> fields { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of collections of strings containing the selected rows.To use the elements of the collection, use Get Element From Collection activity")]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }
        
        [Category("Read-Only Output")]
        [DisplayName("OutputColumns")]
        [Description("Outputs number of columns returned")]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<int> OutputColumns { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputRows")]
        [Description("Outputs number of rows returned")]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor, TalveNix.Common", typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<int> OutputRows { get; set; }
    }
}
