/*
 * Runs a caller-supplied WMI query against root\cimv2 on a given machine and returns each result
 * object as a dictionary of property name to string value. Execute is active only when Enabled is
 * Yes. It chooses and decrypts a password the same way ServerBootOperations does and builds a
 * scope that carries credentials only when username and password differ from the empty string. It
 * then runs the query through a ManagementObjectSearcher and collects the results into Output.
 * When TrackOutputs is Yes, each object and each non-null property are also tracked, and errors
 * are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Collections.ObjectModel;


namespace RALVIDOR.Flowster.OperatingSystem.Activities
{

[ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
[DisplayName("WMI Query")]
[CustomDescription("Executes a WMI query locally or remote")]
[ActivityTreePath("Flowster Solutions/Windows Server")]
[ShowInToolbox(true)]
[Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.WMIqueryDesigner))]
public sealed class WMIquery : RALVIDORActivityBase
{
	public WMIquery()
	{

	}
	#region Arguments

		/// <summary>
		/// Inserted verbatim between the leading backslashes and \root\cimv2, so "srv01" gives the
		/// path \\srv01\root\cimv2.
		/// </summary>
		[DefaultValue("")]		
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Machine")]
		[Description("The ip or name of the machine where the WMI query should be executed")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> Machine
		{ get; set; }	
		
         		
		/// <summary>
		/// Applied only when it and the decrypted password both differ from the empty string.
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]
        [DisplayName("Username")]
		[Description("The username if the process should be executed on a remote machine. Not required when process should be executed locally")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> Username
		{ get; set; }	
		
         		
		/// <summary>
		/// Design-time value decrypted by Execute when PasswordBinding evaluates to null.
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]
        [DisplayName("Password")]
		[Description("The username password if the process should be executed on a remote machine. Not required when process should be executed locally")]
		[Browsable(true)]
		[Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public string Password
		{ get; set; }
		
		/// <summary>
		/// A non-null value here takes precedence over Password and is decrypted with the same call
		/// and key string.
		/// </summary>
		[Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		[Category("Parameters")]
		[Browsable(true)]
		[DisplayName("Password Binding")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> PasswordBinding
		{ get; set; }
      

		/// <summary>
		/// Passed unchanged to ObjectQuery, so malformed text is accepted at design time and only
		/// fails when the searcher runs.
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]
        [DisplayName("Query")]
		[Description("The query which should be executed")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> Query
		{ get; set; }	
		
	

        /// <summary>
        /// Holds one dictionary per returned object, in enumeration order. It is an empty
        /// collection when the query matches nothing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
		[Description("Collection with WMI return object properties converted to string")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public OutArgument<Collection<Dictionary<string, string>>> Output
		{ get; set;}

	#endregion
	protected override void Execute(NativeActivityContext context)
	{
		if (Enabled == YesNoEditor.YesNo.Yes.ToString())		
		{
			try
			{
                string password = "";
                // Same precedence as the other activities: a null binding selects the design-time
                // Password.
                if (PasswordBinding.Get(context) == null)
                {
                    password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                }
                else
                {
                    password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                }
                 

                String username = Username.Get(context);
                String machine = Machine.Get(context);
                String query = Query.Get(context);
                ConnectionOptions options = new ConnectionOptions();
				options.Username = username;
                options.Password = password;

               
                ManagementScope scope = new ManagementScope(String.Format("\\\\{0}\\root\\cimv2", machine));
				// Only an exact empty string in either value keeps the default scope, which runs
				// as the current process identity. A null username is not equal to String.Empty
				// and therefore still selects the credentialed scope.
				if (username != String.Empty && password != String.Empty)
				{
					scope = new ManagementScope(String.Format("\\\\{0}\\root\\cimv2", machine), options);
				}
				ObjectQuery objQuery = new ObjectQuery(query);
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(objQuery);
				// The scope is assigned after construction and before Get, so the query runs
				// against the target machine instead of the searcher's default scope.
				searcher.Scope = scope;

                // Get executes the query. Connection and query errors raised here or during
                // enumeration end in the catch block.
                ManagementObjectCollection retObjectCollection = searcher.Get();
                System.Collections.ObjectModel.Collection<System.Collections.Generic.Dictionary<string, string>> outputList = new System.Collections.ObjectModel.Collection<System.Collections.Generic.Dictionary<string, string>>();
                foreach (ManagementObject managementObject in retObjectCollection)
                {
					// One separator line is tracked per object, so the Element entries that follow
					// can be grouped by object.
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{ TrackData("Output", "***************************************", context); }
					Dictionary<string,string> oneProp = new Dictionary<string,string>();
                    foreach (PropertyData property in managementObject.Properties)
                    {
                        // Null-valued properties are skipped, so dictionaries from the same query
                        // can hold different key sets.
                        if (property.Value != null)
                        {
                            // ToString gives the value's default text, so array values yield their
                            // type name rather than their elements.
                            oneProp.Add(property.Name, property.Value.ToString());
							if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
							{ TrackData("Element", property.Name + ": " + property.Value.ToString(), context);}
                        }
                    }
                    outputList.Add(oneProp);

                }


                // Output is set only after every object has been read, so a failure during
                // enumeration leaves it unset.
                Output.Set(context, outputList);

				
				
				
				
			}
			catch (Exception ex)
			{
				// When present, the inner exception is appended in full through its ToString text.
				string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    info = info + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
				TrackData("", "Error : " + info, context);
				// When StopOnError is not Yes the error is only tracked and the workflow continues
				// without Output.
				if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
				{
					throw new Exception(info);
				}
			}
		}
	}


}
}
