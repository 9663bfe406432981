/*
 * Maps one row of the dbo.WF_Timestamp table for LINQ to SQL and keeps the object graph around it
 * consistent while it is being edited. Each column setter does nothing when the value is
 * unchanged; otherwise it calls the partial Changing hook, raises PropertyChanging, writes the
 * field, raises PropertyChanged with the property name and calls the Changed hook. Child tables
 * are exposed as EntitySets whose attach and detach callbacks set or clear each child's
 * back-reference to this row. The WF_Version reference and the ID_WF_Version key are kept in step:
 * once the reference has been loaded or assigned, the key can only change through the WF_Version
 * property.
 */
#pragma warning disable 1591

namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Timestamp")]
	public partial class WF_Timestamp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance shared by every WF_Timestamp. PropertyChanging is always raised with
		/// an empty property name, so listeners learn that this entity is about to change but not
		/// which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;

		private int _ID_WF_Version;

		private System.DateTime _Timestamp;

		private string _Filename;

		private string _Type;

		private string _Description;

		/// <summary>
		/// Holds the XML column as an XElement, so the object that is read can be edited directly.
		/// </summary>
		private System.Xml.Linq.XElement _Source;

		private bool _IsDefault;

		private string _Comment;

		private System.Nullable<int> _ID_RuntimeGroup;

		private System.Nullable<bool> _IsAutostart;

		private System.Data.Linq.Binary _Icon;

		private System.Nullable<bool> _IsEnabled;

		private System.Nullable<bool> _IsExclusiveMode;

		private System.Nullable<bool> _IsReadOnly;

		private System.Nullable<int> _ID_LinuxRuntimeGroup;

		private System.Nullable<bool> _IsScheduleDisabled;

		private System.Nullable<bool> _TriggerDependencyOnNext;

		/// <summary>
		/// One-to-one link to the Approval_Mapping row whose ID_WF_Timestamp_Action equals this ID.
		/// This row does not hold that key.
		/// </summary>
		private EntityRef<Approval_Mapping> _Approval_Mapping;

		/// <summary>
		/// Second, separate association to the same Approval_Mapping table, through its
		/// ID_WF_Timestamp_Approval column. Its back-reference on the child is WF_Timestamp1 rather
		/// than WF_Timestamp.
		/// </summary>
		private EntitySet<Approval_Mapping> _Approval_Mapping1;

		private EntitySet<Role_Mapping> _Role_Mapping;

		private EntitySet<Scripts_Timestamps_Mapping> _Scripts_Timestamps_Mapping;

		private EntitySet<Web_Service> _Web_Service;

		private EntitySet<WF_Checkout> _WF_Checkout;

		private EntitySet<WF_Group> _WF_Group;

		private EntitySet<WF_Log> _WF_Log;

		private EntitySet<WF_Parameter_Group> _WF_Parameter_Group;

		private EntitySet<WF_Schedule> _WF_Schedule;

		private EntitySet<WF_Timestamp_Active_Votes> _WF_Timestamp_Active_Votes;

		private EntitySet<WF_User> _WF_User;

		/// <summary>
		/// Parent version row. Its key is mirrored in _ID_WF_Version.
		/// </summary>
		private EntityRef<WF_Version> _WF_Version;

    #region Extensibility Method Definitions
    /// <summary>
    /// Optional hooks for other parts of this partial class. Under C# rules, calls to any hook with
    /// no implementation are dropped, so these hooks cost nothing unless they are implemented.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_WF_VersionChanging(int value);
    partial void OnID_WF_VersionChanged();
    partial void OnTimestampChanging(System.DateTime value);
    partial void OnTimestampChanged();
    partial void OnFilenameChanging(string value);
    partial void OnFilenameChanged();
    partial void OnTypeChanging(string value);
    partial void OnTypeChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnSourceChanging(System.Xml.Linq.XElement value);
    partial void OnSourceChanged();
    partial void OnIsDefaultChanging(bool value);
    partial void OnIsDefaultChanged();
    partial void OnCommentChanging(string value);
    partial void OnCommentChanged();
    partial void OnID_RuntimeGroupChanging(System.Nullable<int> value);
    partial void OnID_RuntimeGroupChanged();
    partial void OnIsAutostartChanging(System.Nullable<bool> value);
    partial void OnIsAutostartChanged();
    partial void OnIconChanging(System.Data.Linq.Binary value);
    partial void OnIconChanged();
    partial void OnIsEnabledChanging(System.Nullable<bool> value);
    partial void OnIsEnabledChanged();
    partial void OnIsExclusiveModeChanging(System.Nullable<bool> value);
    partial void OnIsExclusiveModeChanged();
    partial void OnIsReadOnlyChanging(System.Nullable<bool> value);
    partial void OnIsReadOnlyChanged();
    partial void OnID_LinuxRuntimeGroupChanging(System.Nullable<int> value);
    partial void OnID_LinuxRuntimeGroupChanged();
    partial void OnIsScheduleDisabledChanging(System.Nullable<bool> value);
    partial void OnIsScheduleDisabledChanged();
    partial void OnTriggerDependencyOnNextChanging(System.Nullable<bool> value);
    partial void OnTriggerDependencyOnNextChanged();
    partial void OnApproval_MappingChanging(Approval_Mapping value);
    partial void OnApproval_MappingChanged();
    partial void OnWF_VersionChanging(WF_Version value);
    partial void OnWF_VersionChanged();
    #endregion

		/// <summary>
		/// Each EntitySet gets this entity's attach and detach methods, so adding or removing a
		/// child through a collection also rewires that child's back-reference. The EntityRefs
		/// start at their default, meaning not loaded or assigned. OnCreated runs last, so a hook
		/// sees every collection already built.
		/// </summary>
		public WF_Timestamp()
		{
			this._Approval_Mapping = default(EntityRef<Approval_Mapping>);
			this._Approval_Mapping1 = new EntitySet<Approval_Mapping>(new Action<Approval_Mapping>(this.attach_Approval_Mapping1), new Action<Approval_Mapping>(this.detach_Approval_Mapping1));
			this._Role_Mapping = new EntitySet<Role_Mapping>(new Action<Role_Mapping>(this.attach_Role_Mapping), new Action<Role_Mapping>(this.detach_Role_Mapping));
			this._Scripts_Timestamps_Mapping = new EntitySet<Scripts_Timestamps_Mapping>(new Action<Scripts_Timestamps_Mapping>(this.attach_Scripts_Timestamps_Mapping), new Action<Scripts_Timestamps_Mapping>(this.detach_Scripts_Timestamps_Mapping));
			this._Web_Service = new EntitySet<Web_Service>(new Action<Web_Service>(this.attach_Web_Service), new Action<Web_Service>(this.detach_Web_Service));
			this._WF_Checkout = new EntitySet<WF_Checkout>(new Action<WF_Checkout>(this.attach_WF_Checkout), new Action<WF_Checkout>(this.detach_WF_Checkout));
			this._WF_Group = new EntitySet<WF_Group>(new Action<WF_Group>(this.attach_WF_Group), new Action<WF_Group>(this.detach_WF_Group));
			this._WF_Log = new EntitySet<WF_Log>(new Action<WF_Log>(this.attach_WF_Log), new Action<WF_Log>(this.detach_WF_Log));
			this._WF_Parameter_Group = new EntitySet<WF_Parameter_Group>(new Action<WF_Parameter_Group>(this.attach_WF_Parameter_Group), new Action<WF_Parameter_Group>(this.detach_WF_Parameter_Group));
			this._WF_Schedule = new EntitySet<WF_Schedule>(new Action<WF_Schedule>(this.attach_WF_Schedule), new Action<WF_Schedule>(this.detach_WF_Schedule));
			this._WF_Timestamp_Active_Votes = new EntitySet<WF_Timestamp_Active_Votes>(new Action<WF_Timestamp_Active_Votes>(this.attach_WF_Timestamp_Active_Votes), new Action<WF_Timestamp_Active_Votes>(this.detach_WF_Timestamp_Active_Votes));
			this._WF_User = new EntitySet<WF_User>(new Action<WF_User>(this.attach_WF_User), new Action<WF_User>(this.detach_WF_User));
			this._WF_Version = default(EntityRef<WF_Version>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns ID as an identity value. With AutoSync.OnInsert, the DataContext
		/// reads the generated number back into _ID after an insert, so a new entity reports 0
		/// until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the current value raises no events and leaves the entity unmodified in
				// change tracking. The same check guards every column setter below.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Foreign key to the parent WF_Version row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Version", DbType="Int NOT NULL")]
		public int ID_WF_Version
		{
			get
			{
				return this._ID_WF_Version;
			}
			set
			{
				if ((this._ID_WF_Version != value))
				{
					// Once the WF_Version reference has been loaded or assigned, changing the raw
					// key would make it disagree with the reference, so the setter throws. Change
					// the parent through WF_Version instead; that setter writes _ID_WF_Version
					// directly.
					if (this._WF_Version.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_WF_VersionChanging(value);
					this.SendPropertyChanging();
					this._ID_WF_Version = value;
					this.SendPropertyChanged("ID_WF_Version");
					this.OnID_WF_VersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Timestamp", DbType="DateTime NOT NULL")]
		public System.DateTime Timestamp
		{
			get
			{
				return this._Timestamp;
			}
			set
			{
				if ((this._Timestamp != value))
				{
					this.OnTimestampChanging(value);
					this.SendPropertyChanging();
					this._Timestamp = value;
					this.SendPropertyChanged("Timestamp");
					this.OnTimestampChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false declares the column NOT NULL for LINQ to SQL. The setter itself accepts
		/// null, so a null value is only rejected when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this XML column out of the optimistic concurrency check on
		/// update. The != test compares XElement references, so editing the existing element in
		/// place never passes through this setter and raises no notification from it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.OnSourceChanging(value);
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
					this.OnSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDefault", DbType="Bit NOT NULL")]
		public bool IsDefault
		{
			get
			{
				return this._IsDefault;
			}
			set
			{
				if ((this._IsDefault != value))
				{
					this.OnIsDefaultChanging(value);
					this.SendPropertyChanging();
					this._IsDefault = value;
					this.SendPropertyChanged("IsDefault");
					this.OnIsDefaultChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		/// <summary>
		/// Comparing two Nullable&lt;int&gt; values treats null and null as equal, and null and 0
		/// as different. Clearing the value to null therefore counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_RuntimeGroup", DbType="Int")]
		public System.Nullable<int> ID_RuntimeGroup
		{
			get
			{
				return this._ID_RuntimeGroup;
			}
			set
			{
				if ((this._ID_RuntimeGroup != value))
				{
					this.OnID_RuntimeGroupChanging(value);
					this.SendPropertyChanging();
					this._ID_RuntimeGroup = value;
					this.SendPropertyChanged("ID_RuntimeGroup");
					this.OnID_RuntimeGroupChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAutostart", DbType="Bit")]
		public System.Nullable<bool> IsAutostart
		{
			get
			{
				return this._IsAutostart;
			}
			set
			{
				if ((this._IsAutostart != value))
				{
					this.OnIsAutostartChanging(value);
					this.SendPropertyChanging();
					this._IsAutostart = value;
					this.SendPropertyChanged("IsAutostart");
					this.OnIsAutostartChanged();
				}
			}
		}
		
		/// <summary>
		/// Image column, left out of concurrency checks like Source. It is nullable, unlike Source.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Icon", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Icon
		{
			get
			{
				return this._Icon;
			}
			set
			{
				if ((this._Icon != value))
				{
					this.OnIconChanging(value);
					this.SendPropertyChanging();
					this._Icon = value;
					this.SendPropertyChanged("Icon");
					this.OnIconChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsEnabled", DbType="Bit")]
		public System.Nullable<bool> IsEnabled
		{
			get
			{
				return this._IsEnabled;
			}
			set
			{
				if ((this._IsEnabled != value))
				{
					this.OnIsEnabledChanging(value);
					this.SendPropertyChanging();
					this._IsEnabled = value;
					this.SendPropertyChanged("IsEnabled");
					this.OnIsEnabledChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExclusiveMode", DbType="Bit")]
		public System.Nullable<bool> IsExclusiveMode
		{
			get
			{
				return this._IsExclusiveMode;
			}
			set
			{
				if ((this._IsExclusiveMode != value))
				{
					this.OnIsExclusiveModeChanging(value);
					this.SendPropertyChanging();
					this._IsExclusiveMode = value;
					this.SendPropertyChanged("IsExclusiveMode");
					this.OnIsExclusiveModeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsReadOnly", DbType="Bit")]
		public System.Nullable<bool> IsReadOnly
		{
			get
			{
				return this._IsReadOnly;
			}
			set
			{
				if ((this._IsReadOnly != value))
				{
					this.OnIsReadOnlyChanging(value);
					this.SendPropertyChanging();
					this._IsReadOnly = value;
					this.SendPropertyChanged("IsReadOnly");
					this.OnIsReadOnlyChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain nullable column. No association is mapped on it in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_LinuxRuntimeGroup", DbType="Int")]
		public System.Nullable<int> ID_LinuxRuntimeGroup
		{
			get
			{
				return this._ID_LinuxRuntimeGroup;
			}
			set
			{
				if ((this._ID_LinuxRuntimeGroup != value))
				{
					this.OnID_LinuxRuntimeGroupChanging(value);
					this.SendPropertyChanging();
					this._ID_LinuxRuntimeGroup = value;
					this.SendPropertyChanged("ID_LinuxRuntimeGroup");
					this.OnID_LinuxRuntimeGroupChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsScheduleDisabled", DbType="Bit")]
		public System.Nullable<bool> IsScheduleDisabled
		{
			get
			{
				return this._IsScheduleDisabled;
			}
			set
			{
				if ((this._IsScheduleDisabled != value))
				{
					this.OnIsScheduleDisabledChanging(value);
					this.SendPropertyChanging();
					this._IsScheduleDisabled = value;
					this.SendPropertyChanged("IsScheduleDisabled");
					this.OnIsScheduleDisabledChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriggerDependencyOnNext", DbType="Bit")]
		public System.Nullable<bool> TriggerDependencyOnNext
		{
			get
			{
				return this._TriggerDependencyOnNext;
			}
			set
			{
				if ((this._TriggerDependencyOnNext != value))
				{
					this.OnTriggerDependencyOnNextChanging(value);
					this.SendPropertyChanging();
					this._TriggerDependencyOnNext = value;
					this.SendPropertyChanged("TriggerDependencyOnNext");
					this.OnTriggerDependencyOnNextChanged();
				}
			}
		}
		
		/// <summary>
		/// IsUnique with IsForeignKey=false makes this the key-less side of a one-to-one link. The
		/// block also runs when the same value is assigned but the reference was never loaded or
		/// assigned, so a first assignment of null still marks it as assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Approval_Mapping", Storage="_Approval_Mapping", ThisKey="ID", OtherKey="ID_WF_Timestamp_Action", IsUnique=true, IsForeignKey=false)]
		public Approval_Mapping Approval_Mapping
		{
			get
			{
				return this._Approval_Mapping.Entity;
			}
			set
			{
				Approval_Mapping previousValue = this._Approval_Mapping.Entity;
				if (((previousValue != value) 
							|| (this._Approval_Mapping.HasLoadedOrAssignedValue == false)))
				{
					this.OnApproval_MappingChanging(value);
					this.SendPropertyChanging();
					// The old partner is detached before the new one is attached. Clearing the
					// local slot first means this entity already no longer points at previousValue
					// when that partner's WF_Timestamp is set to null.
					if ((previousValue != null))
					{
						this._Approval_Mapping.Entity = null;
						previousValue.WF_Timestamp = null;
					}
					this._Approval_Mapping.Entity = value;
					if ((value != null))
					{
						value.WF_Timestamp = this;
					}
					this.SendPropertyChanged("Approval_Mapping");
					this.OnApproval_MappingChanged();
				}
			}
		}
		
		/// <summary>
		/// Assign replaces the items inside the existing EntitySet instead of swapping the
		/// collection object. The attach and detach callbacks wired in the constructor therefore
		/// run for every item that is added or removed.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Approval_Mapping1", Storage="_Approval_Mapping1", ThisKey="ID", OtherKey="ID_WF_Timestamp_Approval")]
		public EntitySet<Approval_Mapping> Approval_Mapping1
		{
			get
			{
				return this._Approval_Mapping1;
			}
			set
			{
				this._Approval_Mapping1.Assign(value);
			}
		}
		
		/// <summary>
		/// Children in Role_Mapping whose ID_WF_Timestamp matches this ID. The setter follows the
		/// same Assign pattern as Approval_Mapping1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Role_Mapping", Storage="_Role_Mapping", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<Role_Mapping> Role_Mapping
		{
			get
			{
				return this._Role_Mapping;
			}
			set
			{
				this._Role_Mapping.Assign(value);
			}
		}
		
		/// <summary>
		/// This child table links back through a column named TimestampID rather than
		/// ID_WF_Timestamp.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Scripts_Timestamps_Mapping", Storage="_Scripts_Timestamps_Mapping", ThisKey="ID", OtherKey="TimestampID")]
		public EntitySet<Scripts_Timestamps_Mapping> Scripts_Timestamps_Mapping
		{
			get
			{
				return this._Scripts_Timestamps_Mapping;
			}
			set
			{
				this._Scripts_Timestamps_Mapping.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Web_Service", Storage="_Web_Service", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<Web_Service> Web_Service
		{
			get
			{
				return this._Web_Service;
			}
			set
			{
				this._Web_Service.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Checkout", Storage="_WF_Checkout", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<WF_Checkout> WF_Checkout
		{
			get
			{
				return this._WF_Checkout;
			}
			set
			{
				this._WF_Checkout.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Group", Storage="_WF_Group", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<WF_Group> WF_Group
		{
			get
			{
				return this._WF_Group;
			}
			set
			{
				this._WF_Group.Assign(value);
			}
		}
		
		/// <summary>
		/// Log rows keyed by ID_WF_Timestamp. Loading this set can pull in every log entry for the
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Log", Storage="_WF_Log", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<WF_Log> WF_Log
		{
			get
			{
				return this._WF_Log;
			}
			set
			{
				this._WF_Log.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Parameter_Group", Storage="_WF_Parameter_Group", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<WF_Parameter_Group> WF_Parameter_Group
		{
			get
			{
				return this._WF_Parameter_Group;
			}
			set
			{
				this._WF_Parameter_Group.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Schedule", Storage="_WF_Schedule", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<WF_Schedule> WF_Schedule
		{
			get
			{
				return this._WF_Schedule;
			}
			set
			{
				this._WF_Schedule.Assign(value);
			}
		}
		
		/// <summary>
		/// Votes link back through ID_Timestamp. WF_Timestamp_Active_Votes mirrors this association
		/// from the child side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Timestamp_Active_Votes", Storage="_WF_Timestamp_Active_Votes", ThisKey="ID", OtherKey="ID_Timestamp")]
		public EntitySet<WF_Timestamp_Active_Votes> WF_Timestamp_Active_Votes
		{
			get
			{
				return this._WF_Timestamp_Active_Votes;
			}
			set
			{
				this._WF_Timestamp_Active_Votes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_User", Storage="_WF_User", ThisKey="ID", OtherKey="ID_WF_Timestamp")]
		public EntitySet<WF_User> WF_User
		{
			get
			{
				return this._WF_User;
			}
			set
			{
				this._WF_User.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey=true: this side holds the key, ID_WF_Version, which points at
		/// WF_Version.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Version_WF_Timestamp", Storage="_WF_Version", ThisKey="ID_WF_Version", OtherKey="ID", IsForeignKey=true)]
		public WF_Version WF_Version
		{
			get
			{
				return this._WF_Version.Entity;
			}
			set
			{
				WF_Version previousValue = this._WF_Version.Entity;
				if (((previousValue != value) 
							|| (this._WF_Version.HasLoadedOrAssignedValue == false)))
				{
					this.OnWF_VersionChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Version.Entity = null;
						// Because the local slot is already cleared, removing this entity from the
						// old version's WF_Timestamp set leaves no stale reference on either side.
						previousValue.WF_Timestamp.Remove(this);
					}
					this._WF_Version.Entity = value;
					if ((value != null))
					{
						// Adds this entity to the new version's WF_Timestamp set, then copies the
						// key into the field directly. Going through the ID_WF_Version property
						// would throw here, because the reference now counts as assigned. For
						// example, assigning a version whose ID is 7 sets ID_WF_Version to 7.
						value.WF_Timestamp.Add(this);
						this._ID_WF_Version = value.ID;
					}
					else
					{
						// With no parent assigned, the key falls back to 0.
						this._ID_WF_Version = default(int);
					}
					this.SendPropertyChanged("WF_Version");
					this.OnWF_VersionChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised before any change, through SendPropertyChanging, always with the shared
		/// empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column or reference value has changed, carrying that property's name.
		/// Attach and detach raise only PropertyChanging.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can intercept every pre-change notification. It does nothing
		/// when no handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments for each call because the property name differs each time.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when an Approval_Mapping is added to Approval_Mapping1. Raising PropertyChanging
		/// first reports this entity as changing before the child's WF_Timestamp1 reference is
		/// pointed here.
		/// </summary>
		private void attach_Approval_Mapping1(Approval_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp1 = this;
		}
		
		/// <summary>
		/// Runs when an item leaves Approval_Mapping1 and clears that item's WF_Timestamp1
		/// reference.
		/// </summary>
		private void detach_Approval_Mapping1(Approval_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp1 = null;
		}

		/// <summary>
		/// Same attach pattern for Role_Mapping, but through the child's WF_Timestamp property.
		/// </summary>
		private void attach_Role_Mapping(Role_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		/// <summary>
		/// Clearing the reference is the child's own setter's job, so any key handling happens on
		/// the child side.
		/// </summary>
		private void detach_Role_Mapping(Role_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		private void attach_Scripts_Timestamps_Mapping(Scripts_Timestamps_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		private void detach_Scripts_Timestamps_Mapping(Scripts_Timestamps_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		/// <summary>
		/// Attach for Web_Service children; it follows the same two steps as the others.
		/// </summary>
		private void attach_Web_Service(Web_Service entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		private void detach_Web_Service(Web_Service entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		private void attach_WF_Checkout(WF_Checkout entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		private void detach_WF_Checkout(WF_Checkout entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		/// <summary>
		/// Attach for WF_Group children.
		/// </summary>
		private void attach_WF_Group(WF_Group entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		private void detach_WF_Group(WF_Group entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		/// <summary>
		/// Attach for WF_Log children.
		/// </summary>
		private void attach_WF_Log(WF_Log entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		private void detach_WF_Log(WF_Log entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		private void attach_WF_Parameter_Group(WF_Parameter_Group entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		private void detach_WF_Parameter_Group(WF_Parameter_Group entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		/// <summary>
		/// Attach for WF_Schedule children.
		/// </summary>
		private void attach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		private void detach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		/// <summary>
		/// By the time this runs, the vote has already been added to this set. The vote's
		/// WF_Timestamp setter updates its ID_Timestamp, and when it in turn calls Add on this set,
		/// that call finds the vote already present.
		/// </summary>
		private void attach_WF_Timestamp_Active_Votes(WF_Timestamp_Active_Votes entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		/// <summary>
		/// Runs after the vote has left this set. The vote's WF_Timestamp setter then clears its
		/// reference and sets ID_Timestamp to 0.
		/// </summary>
		private void detach_WF_Timestamp_Active_Votes(WF_Timestamp_Active_Votes entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}

		/// <summary>
		/// Attach for WF_User children.
		/// </summary>
		private void attach_WF_User(WF_User entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = this;
		}
		
		/// <summary>
		/// Detach for WF_User children; it is the last of the callback pairs wired in the
		/// constructor.
		/// </summary>
		private void detach_WF_User(WF_User entity)
		{
			this.SendPropertyChanging();
			entity.WF_Timestamp = null;
		}
	}
}
#pragma warning restore 1591
