/*
 * Looks up one datastore by name inside a named datacenter and writes its managed object ID to
 * Output. Execute turns the connection argument into a VMwareSVC.Connect through
 * Utils.PersistanceConnectionCheck and finds the datacenter through that connection's search
 * index. It then reads the datacenter's datastore property and compares each entry's name with the
 * requested one. A failed lookup is folded into a not-found error. Every error is tracked as one
 * combined message and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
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
	/// This class defines a Designer-implemented activity for getting Datastore objects
	/// </summary>
	/// <remarks>
	///	<Title>Gets Datastore</Title>
	/// </remarks>
	[ActivityTreeIcon( "TalveNix.Common.Resources.Images.vm_16x16.png" )]
	[DisplayName( "Get Datastore" )]
	[CustomDescription( "Returns the specified Datastore ID" )]
	[ActivityTreePath( "Flowster Solutions/Server virtualization/VMware/VMware5x/Datastore" )]
	[ShowInToolbox( false )]
	[Designer( typeof( VMGetDatastoreDesigner ) )]
	public sealed class GetDatastore : RALVIDORActivityBase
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
		/// Enter the name of the Datastore
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Datastore Name" )]
		[Description( "Enter the name of the Datastore" )]
		[RequiredArgument]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> DatastoreName { get; set; }

		/// <summary>
		/// Enter the name of the Datacenter
		/// </summary>
		[Category( "Parameters" )]
		[DisplayName( "Datacenter Name" )]
		[Description( "Enter the name of the Datacenter" )]
		[RequiredArgument]
		[DefaultValue( "" )]
		[Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
		[Browsable( true )]
		[ShowDropDown( true )]
		public InArgument<string> DatacenterName { get; set; }

		/// <summary>
		/// Outputs the resulting data store ID. If the data store is not found, value is empty
		/// </summary>
		[Category( "Read-Only Output" )]
		[DisplayName( "Output" )]
		[Description( "Outputs the resulting data store ID. If the data store is not found, value is empty" )]
		[Editor( typeof( ComboArgsForOutArgumentEditor ), typeof( DialogPropertyValueEditor ) )]
		[ShowDropDown( true )]
		public OutArgument<string> Output { get; set; }

		/// <summary>
		/// All work happens only when Enabled is Yes. Otherwise the activity returns at once and
		/// Output is never set.
		/// </summary>
		protected override void Execute( NativeActivityContext context )
		{
			if( Enabled == YesNoEditor.YesNo.Yes.ToString() )
			{
				try
				{
					DateTime start = DateTime.Now;
					// The connection input is typed as object so it can be bound to another
					// activity's output. The Connect built from it serves every service call
					// below, and both are handed to CloseConnection at the end.
					VMwareSVC.Connect connect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck( connection.Get( context ) );
					ManagedObjectReference rootFolder = new ManagedObjectReference();
					// The search index replaces the empty reference created just above. It is the
					// object on which the inventory-path lookup is issued.
					rootFolder = connect.sic.searchIndex;

					string dcName = DatacenterName.Get( context ), ds = DatastoreName.Get( context );

					// Both names are checked before any remote call, so an empty value fails fast
					// with a specific message that the outer catch wraps.
					if( string.IsNullOrEmpty( dcName ) )
						throw new Exception( "The specified Datacenter Name is invalid" );

					if( string.IsNullOrEmpty( ds ) )
						throw new Exception( "The specified Datastore Name is invalid" );

					ManagedObjectReference datastore = null;

					// Any exception in this block, such as a failed cast of the datastore
					// property, is swallowed. That leaves datastore null, so it is reported below
					// as not found.
					try
					{
						// dcName is passed as the inventory path from the root folder.
						var ds_obj = connect.service.FindByInventoryPath( rootFolder, dcName );
						// The loop does not break on a match. When several datastores share the
						// name, the last one wins. The comparison is an exact, case-sensitive
						// string match.
						foreach( ManagedObjectReference m in ( ManagedObjectReference[] )VMwareSVC.getObjectProperty( connect, ds_obj, "datastore" ) )
						{
							if( VMwareSVC.getObjectProperty( connect, m, "name" ).Equals( ds ) )
								datastore = m;
						}
					}
					catch { }

					// Not-found is tracked here and then thrown. The outer catch tracks the
					// wrapped message a second time.
					if( datastore == null )
					{
						TrackData( string.Empty, "The specified Datastore was not found.", context );
						throw new Exception( "The specified Datastore was not found." );
					}
					else
					{
						Output.Set( context, datastore.Value );
						if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
						{
							TrackData( "Output", datastore.Value, context );
						}
					}

					DateTime end = DateTime.Now;
					// Elapsed time is built from its seconds and milliseconds parts. For example,
					// 2 s and 345 ms give 345 / 1000.0 + 2 = 2.345.
					double t = ( ( end - start ).Milliseconds / 1000.0 ) + ( end - start ).Seconds;

					TrackData( string.Empty, "benchmark: " + t.ToString() + " seconds", context );

					// This is reached only when every step above succeeded.
					RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection( connection.Get( context ), connect );
				}
				catch( Exception ex )
				{
					// The outer message is combined with the inner exception's full ToString text,
					// which includes its stack trace, when there is one.
					string fullMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if( ex.InnerException != null && ex.InnerException.ToString().Length > 0 )
						fullMessage = fullMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					this.TrackData( string.Empty, fullMessage, context );

					// When StopOnError is not Yes, the error is only tracked and the workflow
					// continues with Output unset.
					if( StopOnError == YesNoEditor.YesNo.Yes.ToString() )
						throw new Exception( fullMessage );
				}
			}
		}
	}
}
