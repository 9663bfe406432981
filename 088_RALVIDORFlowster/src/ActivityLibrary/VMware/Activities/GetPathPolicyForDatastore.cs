/*
 * Finds the multipathing policy that a host applies to the storage device backing a named
 * datastore, and writes that policy to Output. Execute identifies the host by its ID, which takes
 * precedence, or else by an IP address looked up through the search index. It then locates the
 * datastore by the inventory path made of the datacenter, "datastore" and the datastore name. The
 * VMFS info gives the disk name of the datastore's first extent. The host's multipath logical
 * units are then scanned for a path whose key contains that disk name. Errors are tracked and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;
namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
	/// <summary>
	/// This class defines a Designer-implemented activity for gettig multipath policy for a datastore
	/// </summary>
	/// <remarks>
	///   <Title>Gets and returns the multipath policy for the desired datastore</Title>
	/// </remarks>
	[ActivityTreeIcon( "TalveNix.Common.Resources.Images.vm_16x16.png" )]
	[DisplayName( "Get Path Policy for Datastore" )]
	[CustomDescription( "Gets and returns the path policy for the desired datastore" )]
	[ActivityTreePath( "Flowster Solutions/Server virtualization/VMware/VMware5x/Datastore" )]
	[ShowInToolbox( false )]
	[Designer( typeof( GetPathPolicyForDatastoreDesigner ) )]
	public sealed class GetPathPolicyForDatastore : RALVIDORActivityBase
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
		/// Enter the Host IP
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "HostIP" )]
		[Description( "Enter the Host IP" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> Location { get; set; }

		/// <summary>
		/// Specify the ID of the host. If you enter a value for this parameter, the <b>Host IP</b> parameter is ignored
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "HostID" )]
		[Description( "Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> LocationID { get; set; }

		/// <summary>
		/// Specify the name of the datacenter on which the host can be found
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Datacenter name" )]
		[Description( "Specify the name of the datacenter on which the host can be found" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> DatacenterName { get; set; }

		/// <summary>
		/// Specify the name of the datastore for which you want the path policy
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Datastore name" )]
		[Description( "Specify the name of the datastore for which you want the path policy" )]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> DatastoreName { get; set; }

		/// <summary>
		/// Outputs the desired multipath policy
		/// </summary>
		[Category( "Read-Only Output" )]
		[DisplayName( "Output" )]
		[Description( "Outputs the desired multipath policy" )]
		[Editor( typeof( ComboArgsForOutArgumentEditor ), typeof( DialogPropertyValueEditor ) )]
		[ShowDropDown( true )]
		public OutArgument<string> Output { get; set; }



		/// <summary>
		/// This runs only when Enabled is Yes. Every failure, including those thrown on purpose
		/// below, ends in the single catch at the bottom.
		/// </summary>
		protected override void Execute( NativeActivityContext context )
		{
			if( Enabled == YesNoEditor.YesNo.Yes.ToString() )
			{
				try
				{

					VMwareSVC.Connect connect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck( connection.Get( context ) );

					ManagedObjectReference rootFolder = new ManagedObjectReference();
					// hostMor starts empty. It is either filled in from LocationID or replaced by
					// the result of FindByIp.
					ManagedObjectReference hostMor = new ManagedObjectReference();

					rootFolder = connect.sic.searchIndex;

					// Only the datastore name is checked up front. An empty DatacenterName still
					// reaches the inventory-path lookup.
					if( string.IsNullOrEmpty( DatastoreName.Get( context ) ) )
					{
						throw new Exception( "Please enter a valid datastore name" );
					}

					// A non-empty LocationID is used directly as a HostSystem ID with no lookup,
					// and Location is then ignored.
					if( LocationID.Get( context ) != null && LocationID.Get( context ) != string.Empty )
					{
						hostMor.type = "HostSystem";
						hostMor.Value = LocationID.Get( context );
					}
					else
					{
						if( Location.Get( context ) == null || Location.Get( context ) == string.Empty )
						{
							throw new Exception( "The specified location is invalid or it was not found." );
						}

						// A null datacenter argument makes FindByIp search the whole inventory.
						// The false flag asks for hosts rather than virtual machines.
						hostMor = connect.service.FindByIp( rootFolder, null, Location.Get( context ), false );
					}

					// Only the FindByIp branch can produce null here. The reference built from an
					// ID is never null.
					if( hostMor == null )
					{
						TrackData( string.Empty, "The specified location was not found", context );
						throw new Exception( "The specified location is invalid or it was not found." );
					}

					// The path is assembled as datacenter + "/datastore/" + name. For example,
					// "DC1" and "ds01" give "DC1/datastore/ds01". A null result is reported as a
					// missing datastore or datacenter.
					var datastore = connect.service.FindByInventoryPath( rootFolder, DatacenterName.Get( context ) + "/datastore/" + DatastoreName.Get( context ) );

					if( datastore == null )
					{
						throw new Exception( "The given datastore or datacenter name could not be found" );
					}
					// The as cast yields null for info that is not VmfsDatastoreInfo. Only the
					// first extent's disk name is used to match the datastore to a logical unit.
					var info = VMwareSVC.getObjectProperty( connect, datastore, "info" ) as VmfsDatastoreInfo;
					string datastoreDiskName = info.vmfs.extent[ 0 ].diskName;
					// The host's config.storageDevice is read once. The first logical unit with
					// any path key containing the disk name supplies the policy, and break stops
					// the scan there. For example, disk name "naa.1" matches a unit whose path key
					// contains "naa.1".
					foreach( HostMultipathInfoLogicalUnit lun in ( VMwareSVC.getObjectProperty( connect, hostMor, "config.storageDevice" ) as HostStorageDeviceInfo ).multipathInfo.lun )
					{
						if( lun.path.Any( x => x.key.Contains( datastoreDiskName ) ) )
						{
							Output.Set( context, lun.policy.policy );
							break;
						}
					}
					// Output is read back to learn whether the loop set it. A missing or empty
					// policy becomes an error.
					if( string.IsNullOrEmpty( Output.Get( context ) ) )
					{
						throw new Exception( "No path could be found for the selected datastore" );
					}
					if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
					{
						// The policy is tracked with an empty label, and only when TrackOutputs is
						// Yes.
						TrackData( string.Empty, Output.Get( context ).ToString(), context );
					}

					// This is reached only when every step above succeeded.
					RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection( connection.Get( context ), connect );
				}
				catch( Exception ex )
				{
					// The error message and, when present, the inner exception's full text are
					// merged into one tracked message.
					string fullMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if( ex.InnerException != null && ex.InnerException.ToString().Length > 0 )
						fullMessage = fullMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					this.TrackData( string.Empty, fullMessage, context );

					// When StopOnError is not Yes, the failure is only tracked and the workflow
					// continues.
					if( StopOnError == YesNoEditor.YesNo.Yes.ToString() )
						throw new Exception( fullMessage );
				}
			}
		}
	}

}
