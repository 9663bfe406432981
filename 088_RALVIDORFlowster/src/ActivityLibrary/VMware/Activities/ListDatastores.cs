/*
 * Lists the names of the datastores visible to one inventory object. That object is a virtual
 * machine, a datacenter, a cluster or a host, checked in that order of precedence. Execute builds
 * or looks up a managed object reference for the first non-blank input. It then reads that
 * object's datastore property and resolves each referenced datastore's name into a collection that
 * becomes Output. Failures while reading datastores are swallowed, so the result can be a partial
 * or empty collection rather than an error. Names and a timing line are tracked. Other errors are
 * tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
	/// <summary>
	/// This class defines a Designer-implemented activity for Listing available Datastores
	/// </summary>
	/// <remarks>
	///	<Title>List Data stores</Title>
	/// </remarks>
	[ActivityTreeIcon( "TalveNix.Common.Resources.Images.vm_16x16.png" )]
	[DisplayName( "List data stores" )]
	[CustomDescription( "Lists all the Datastores from the specified Object" )]
	[ActivityTreePath( "Flowster Solutions/Server virtualization/VMware/VMware5x/Datastore" )]
	[ShowInToolbox( false )]
	[Designer( typeof( VMListDatastoresDesigner ) )]
	public sealed class ListDatastores : RALVIDORActivityBase
	{
		/// <summary>
		/// VMware Host connection. The Output from Connect to host activity should be used as Input here
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Connection" )]
		[Description( "VMware Host connection. The Output from Connect to host activity should be used as Input here" )]
		[RequiredArgument]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<object> connection { get; set; }

		/// <summary>
		/// Specify the virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity). This parameter takes precedence over the 'Datacenter Name','Cluster ID' and 'Host ID' parameters
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "VirtualMachine ID" )]
		[Description( "Specify the virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity). This parameter takes precedence over the 'Datacenter Name','Cluster ID' and 'Host ID' parameters" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> VM { get; set; }

		/// <summary>
		/// Specify the Datacenter from which the Datastores to be retrieved
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Datacenter Name" )]
		[Description( "Specify the Datacenter from which the Datastores to be retrieved" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> DatacenterName { get; set; }

		/// <summary>
		/// Specify the Cluster from which the Datastores to be retrieved
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Cluster ID" )]
		[Description( "Specify the Cluster from which the Datastores to be retrieved" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> ClusterID { get; set; }

		/// <summary>
		/// Specify the Host from which the Datastores to be retrieved
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Host ID" )]
		[Description( "Specify the Host from which the Datastores to be retrieved" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> HostID { get; set; }

		/// <summary>
		/// Outputs a collection of existing Datastore names
		/// </summary>
		[Category( "Read-Only Output" )]
		[DisplayName( "Output" )]
		[Description( "Outputs a collection of existing Datastore names" )]
		[Editor( typeof( ComboArgsForOutArgumentEditor ), typeof( DialogPropertyValueEditor ) )]
		[ShowDropDown( true )]
		public OutArgument<Collection<string>> Output { get; set; }

		/// <summary>
		/// All work is skipped unless Enabled is Yes.
		/// </summary>
		protected override void Execute( NativeActivityContext context )
		{
			if( Enabled == YesNoEditor.YesNo.Yes.ToString() )
			{
				try
				{
					DateTime start = DateTime.Now;
					// Names are gathered locally and assigned to Output once. Output is therefore
					// set even when the datastore read fails and nothing was added.
					Collection<string> OutputLocally = new Collection<string>();
					VMwareSVC.Connect connect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck( connection.Get( context ) );
					// cEnv is the object whose datastores are listed. The VM, cluster and host
					// branches fill in its type and Value. The datacenter branch replaces it with
					// a lookup result.
					ManagedObjectReference cEnv = new ManagedObjectReference();

					// IsNullOrWhiteSpace makes a blank input such as "  " count as not given, so
					// the next option is tried.
					if( !string.IsNullOrWhiteSpace( VM.Get( context ) ) )
					{
						cEnv.type = "VirtualMachine";
						// Unlike the cluster and host IDs, the VM input goes through
						// VMwareSVC.getVMidFromCustomString before it becomes the reference value.
						cEnv.Value = VMwareSVC.getVMidFromCustomString( VM.Get( context ) );
					}
					else if( !string.IsNullOrWhiteSpace( DatacenterName.Get( context ) ) )
					{
						ManagedObjectReference rootFolder = new ManagedObjectReference();
						rootFolder = connect.sic.searchIndex;

						string dcName = DatacenterName.Get( context );

						// dcName is passed as the inventory path from the root folder.
						cEnv = connect.service.FindByInventoryPath( rootFolder, dcName );
					}
					else if( !string.IsNullOrWhiteSpace( ClusterID.Get( context ) ) )
					{
						// The cluster and host IDs are used as given, with no check that the
						// object exists.
						cEnv.type = "ClusterComputeResource";
						cEnv.Value = ClusterID.Get( context );
					}
					else if( !string.IsNullOrWhiteSpace( HostID.Get( context ) ) )
					{
						cEnv.type = "HostSystem";
						cEnv.Value = HostID.Get( context );
					}
					else
					{
						// When all four inputs are blank, nothing is queried and the error goes to
						// the outer catch.
						throw new Exception( "Please specify a valid Virtual Machine, Datacenter, Cluster or Host" );
					}

					try
					{
						// Each datastore costs a separate name request, so n datastores mean n + 1
						// property reads. An exception stops the loop and is swallowed, but names
						// already added stay. For example, a failure on the third of five
						// datastores leaves two names.
						foreach( ManagedObjectReference m in ( ManagedObjectReference[] )VMwareSVC.getObjectProperty( connect, cEnv, "datastore" ) )
						{
							OutputLocally.Add( VMwareSVC.getObjectProperty( connect, m, "name" ).ToString() );
						}
					}
					catch { }

					Output.Set( context, OutputLocally );
					// When TrackOutputs is Yes, each name is tracked as its own entry between two
					// separator lines.
					if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
					{
						TrackData( string.Empty, "***************************************", context );

						for( int i = 0; i < OutputLocally.Count; i++ )
						{
							TrackData( string.Empty, OutputLocally[ i ].ToString(), context );
						}

						TrackData( string.Empty, "***************************************", context );
					}


					DateTime end = DateTime.Now;
					// Only the seconds and milliseconds parts of the elapsed time are combined.
					// For example, 1 s and 50 ms give 50 / 1000.0 + 1 = 1.05.
					double t = ( ( end - start ).Milliseconds / 1000.0 ) + ( end - start ).Seconds;

					TrackData( string.Empty, "benchmark: " + t.ToString() + " seconds", context );

					// This is reached only when every step above succeeded.
					RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection( connection.Get( context ), connect );
				}
				catch( Exception ex )
				{
					// The inner exception's full ToString text, stack trace included, is appended
					// when present.
					string fullMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if( ex.InnerException != null && ex.InnerException.ToString().Length > 0 )
						fullMessage = fullMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					this.TrackData( string.Empty, fullMessage, context );

					// When StopOnError is not Yes, the workflow continues after the error is
					// tracked, and Output stays unset.
					if( StopOnError == YesNoEditor.YesNo.Yes.ToString() )
						throw new Exception( fullMessage );
				}
			}
		}
	}
}
