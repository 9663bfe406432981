/*
 * Maps the dbo.WF_Schedule and dbo.WF_TestMode tables to LINQ to SQL entity classes, so a
 * DataContext can query, track and submit their rows. Each setter acts only when the new value
 * differs, raising PropertyChanging before the write and PropertyChanged after it, which is how
 * the change tracker learns of edits. WF_Schedule also holds EntityRef associations to a
 * Group_Child, a WF_Timestamp and six scheduler types, and each association setter keeps both ends
 * in step. It does this by moving the row between the parents' WF_Schedule collections and copying
 * the parent's key into the matching foreign-key field. Six of those associations share the single
 * Scheduler_ID column.
 */
namespace RALVIDOR.Flowster.Administration.Database
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// A schedule row points to one Group_Child and one WF_Timestamp by non-null keys, and
	/// optionally to a scheduler row through the nullable Scheduler_ID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Schedule")]
	public class WF_Schedule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance; the changing event carries an empty property name, so
		/// listeners learn only that some property of this row is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private int _ID_Group_Child;

		private int _ID_WF_Timestamp;

		private System.DateTime _StartTime;

		private System.DateTime _SubmitedAt;

		private bool _HasRun;

		private bool _Aborted;

		private System.Data.Linq.Binary _CompiledWorkflow;

		private System.Data.Linq.Binary _CompiledApprovalInfo;

		private System.Nullable<int> _Scheduler_Type;

		private System.Nullable<int> _Scheduler_ID;

		/// <summary>
		/// Each EntityRef holds the related entity once it is loaded or assigned; the key setters
		/// below check HasLoadedOrAssignedValue to decide whether a raw key edit is still allowed.
		/// </summary>
		private EntityRef<Group_Child> _Group_Child;

		private EntityRef<Scheduler_Daily> _Scheduler_Daily;

		private EntityRef<Scheduler_Hourly> _Scheduler_Hourly;

		private EntityRef<Scheduler_Minutely> _Scheduler_Minutely;

		private EntityRef<Scheduler_Monthly> _Scheduler_Monthly;

		private EntityRef<Scheduler_Weekly> _Scheduler_Weekly;

		private EntityRef<Scheduler_Yearly> _Scheduler_Yearly;

		private EntityRef<WF_Timestamp> _WF_Timestamp;

		/// <summary>
		/// A default EntityRef has nothing loaded or assigned, so until an association is read or
		/// set, the matching key properties may be changed directly.
		/// </summary>
		public WF_Schedule()
		{
			this._Group_Child = default(EntityRef<Group_Child>);
			this._Scheduler_Daily = default(EntityRef<Scheduler_Daily>);
			this._Scheduler_Hourly = default(EntityRef<Scheduler_Hourly>);
			this._Scheduler_Minutely = default(EntityRef<Scheduler_Minutely>);
			this._Scheduler_Monthly = default(EntityRef<Scheduler_Monthly>);
			this._Scheduler_Weekly = default(EntityRef<Scheduler_Weekly>);
			this._Scheduler_Yearly = default(EntityRef<Scheduler_Yearly>);
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
		}

		/// <summary>
		/// The database generates this identity value, and AutoSync.OnInsert has the DataContext
		/// copy it back into the entity after the row is inserted.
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
				// Assigning the current value raises no events, so the tracker records no change.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Group_Child", DbType="Int NOT NULL")]
		public int ID_Group_Child
		{
			get
			{
				return this._ID_Group_Child;
			}
			set
			{
				if ((this._ID_Group_Child != value))
				{
					// Once the Group_Child reference holds an entity, changing only the key would
					// leave the two out of step, so this throws; change the Group_Child property
					// instead.
					if (this._Group_Child.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Group_Child = value;
					this.SendPropertyChanged("ID_Group_Child");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Timestamp", DbType="Int NOT NULL")]
		public int ID_WF_Timestamp
		{
			get
			{
				return this._ID_WF_Timestamp;
			}
			set
			{
				if ((this._ID_WF_Timestamp != value))
				{
					// Same rule as ID_Group_Child: once the WF_Timestamp reference is loaded or
					// assigned, the key can only change through that association.
					if (this._WF_Timestamp.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_WF_Timestamp = value;
					this.SendPropertyChanged("ID_WF_Timestamp");
				}
			}
		}

		/// <summary>
		/// An unset DateTime stays DateTime.MinValue, which is below the range of the SQL datetime
		/// type (it starts in 1753), so StartTime and SubmitedAt need real values before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartTime", DbType="DateTime NOT NULL")]
		public System.DateTime StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				if ((this._StartTime != value))
				{
					this.SendPropertyChanging();
					this._StartTime = value;
					this.SendPropertyChanged("StartTime");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmitedAt", DbType="DateTime NOT NULL")]
		public System.DateTime SubmitedAt
		{
			get
			{
				return this._SubmitedAt;
			}
			set
			{
				if ((this._SubmitedAt != value))
				{
					this.SendPropertyChanging();
					this._SubmitedAt = value;
					this.SendPropertyChanged("SubmitedAt");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasRun", DbType="Bit NOT NULL")]
		public bool HasRun
		{
			get
			{
				return this._HasRun;
			}
			set
			{
				if ((this._HasRun != value))
				{
					this.SendPropertyChanging();
					this._HasRun = value;
					this.SendPropertyChanged("HasRun");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Aborted", DbType="Bit NOT NULL")]
		public bool Aborted
		{
			get
			{
				return this._Aborted;
			}
			set
			{
				if ((this._Aborted != value))
				{
					this.SendPropertyChanging();
					this._Aborted = value;
					this.SendPropertyChanged("Aborted");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic-concurrency WHERE clause on
		/// update, since SQL cannot compare image columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompiledWorkflow", DbType="Image NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary CompiledWorkflow
		{
			get
			{
				return this._CompiledWorkflow;
			}
			set
			{
				if ((this._CompiledWorkflow != value))
				{
					this.SendPropertyChanging();
					this._CompiledWorkflow = value;
					this.SendPropertyChanged("CompiledWorkflow");
				}
			}
		}

		/// <summary>
		/// Unlike CompiledWorkflow, this column may be null, so a schedule may exist without
		/// approval data.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompiledApprovalInfo", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary CompiledApprovalInfo
		{
			get
			{
				return this._CompiledApprovalInfo;
			}
			set
			{
				if ((this._CompiledApprovalInfo != value))
				{
					this.SendPropertyChanging();
					this._CompiledApprovalInfo = value;
					this.SendPropertyChanged("CompiledApprovalInfo");
				}
			}
		}

		/// <summary>
		/// Plain nullable column with no association or key guard, so it can change at any time,
		/// independent of which scheduler reference is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scheduler_Type", DbType="Int")]
		public System.Nullable<int> Scheduler_Type
		{
			get
			{
				return this._Scheduler_Type;
			}
			set
			{
				if ((this._Scheduler_Type != value))
				{
					this.SendPropertyChanging();
					this._Scheduler_Type = value;
					this.SendPropertyChanged("Scheduler_Type");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scheduler_ID", DbType="Int")]
		public System.Nullable<int> Scheduler_ID
		{
			get
			{
				return this._Scheduler_ID;
			}
			set
			{
				if ((this._Scheduler_ID != value))
				{
					// Scheduler_ID backs six associations, so the key is locked as soon as any one
					// of them has loaded or been assigned an entity.
					if (this._Scheduler_Daily.HasLoadedOrAssignedValue || this._Scheduler_Hourly.HasLoadedOrAssignedValue || this._Scheduler_Minutely.HasLoadedOrAssignedValue || this._Scheduler_Monthly.HasLoadedOrAssignedValue || this._Scheduler_Weekly.HasLoadedOrAssignedValue || this._Scheduler_Yearly.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Scheduler_ID = value;
					this.SendPropertyChanged("Scheduler_ID");
				}
			}
		}

		/// <summary>
		/// Links ID_Group_Child to Group_Child.ID; the setter below keeps the key and the parent's
		/// WF_Schedule collection consistent with the reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_Schedule", Storage="_Group_Child", ThisKey="ID_Group_Child", OtherKey="ID", IsForeignKey=true)]
		public Group_Child Group_Child
		{
			get
			{
				return this._Group_Child.Entity;
			}
			set
			{
				Group_Child previousValue = this._Group_Child.Entity;
				// The second test lets even a same-value assignment through while nothing is
				// loaded yet. For example, setting null on a fresh row still marks the reference
				// as assigned and sets the key to 0.
				if (((previousValue != value) 
							|| (this._Group_Child.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row leaves the old parent's
						// collection. If that removal calls back into this setter with null, the
						// repeat call then sees no change and stops.
						this._Group_Child.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._Group_Child.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						// This writes the field, not the ID_Group_Child property, because that
						// property would throw now that the reference is assigned.
						this._ID_Group_Child = value.ID;
					}
					else
					{
						// Clearing the parent resets the key to 0, not to null, because the column
						// is NOT NULL.
						this._ID_Group_Child = default(int);
					}
					this.SendPropertyChanged("Group_Child");
				}
			}
		}

		/// <summary>
		/// One of six associations on the shared Scheduler_ID key. Daily, Monthly, Weekly and
		/// Yearly declare DeleteRule CASCADE, while Hourly and Minutely do not.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Daily_WF_Schedule", Storage="_Scheduler_Daily", ThisKey="Scheduler_ID", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE")]
		public Scheduler_Daily Scheduler_Daily
		{
			get
			{
				return this._Scheduler_Daily.Entity;
			}
			set
			{
				Scheduler_Daily previousValue = this._Scheduler_Daily.Entity;
				if (((previousValue != value) 
							|| (this._Scheduler_Daily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Scheduler_Daily.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._Scheduler_Daily.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						// Writes the shared key directly. If Daily (Id 5) and then Hourly (Id 9)
						// are assigned, Scheduler_ID ends at 9, and the Daily reference still
						// holds its entity.
						this._Scheduler_ID = value.Id;
					}
					else
					{
						// Setting this reference to null clears the shared key even if another
						// scheduler reference still holds an entity.
						this._Scheduler_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Scheduler_Daily");
				}
			}
		}

		/// <summary>
		/// Same pattern as Scheduler_Daily on the shared Scheduler_ID, without a delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Hourly_WF_Schedule", Storage="_Scheduler_Hourly", ThisKey="Scheduler_ID", OtherKey="Id", IsForeignKey=true)]
		public Scheduler_Hourly Scheduler_Hourly
		{
			get
			{
				return this._Scheduler_Hourly.Entity;
			}
			set
			{
				Scheduler_Hourly previousValue = this._Scheduler_Hourly.Entity;
				if (((previousValue != value) 
							|| (this._Scheduler_Hourly.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Scheduler_Hourly.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._Scheduler_Hourly.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						this._Scheduler_ID = value.Id;
					}
					else
					{
						this._Scheduler_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Scheduler_Hourly");
				}
			}
		}

		/// <summary>
		/// Same pattern as Scheduler_Hourly; the last scheduler setter that runs decides the value
		/// of Scheduler_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Minutely_WF_Schedule", Storage="_Scheduler_Minutely", ThisKey="Scheduler_ID", OtherKey="Id", IsForeignKey=true)]
		public Scheduler_Minutely Scheduler_Minutely
		{
			get
			{
				return this._Scheduler_Minutely.Entity;
			}
			set
			{
				Scheduler_Minutely previousValue = this._Scheduler_Minutely.Entity;
				if (((previousValue != value) 
							|| (this._Scheduler_Minutely.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Scheduler_Minutely.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._Scheduler_Minutely.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						this._Scheduler_ID = value.Id;
					}
					else
					{
						this._Scheduler_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Scheduler_Minutely");
				}
			}
		}

		/// <summary>
		/// Same pattern as Scheduler_Daily, with a cascading delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Monthly_WF_Schedule", Storage="_Scheduler_Monthly", ThisKey="Scheduler_ID", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE")]
		public Scheduler_Monthly Scheduler_Monthly
		{
			get
			{
				return this._Scheduler_Monthly.Entity;
			}
			set
			{
				Scheduler_Monthly previousValue = this._Scheduler_Monthly.Entity;
				if (((previousValue != value) 
							|| (this._Scheduler_Monthly.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Scheduler_Monthly.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._Scheduler_Monthly.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						this._Scheduler_ID = value.Id;
					}
					else
					{
						this._Scheduler_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Scheduler_Monthly");
				}
			}
		}

		/// <summary>
		/// Same pattern as Scheduler_Daily, with a cascading delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Weekly_WF_Schedule", Storage="_Scheduler_Weekly", ThisKey="Scheduler_ID", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE")]
		public Scheduler_Weekly Scheduler_Weekly
		{
			get
			{
				return this._Scheduler_Weekly.Entity;
			}
			set
			{
				Scheduler_Weekly previousValue = this._Scheduler_Weekly.Entity;
				if (((previousValue != value) 
							|| (this._Scheduler_Weekly.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Scheduler_Weekly.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._Scheduler_Weekly.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						this._Scheduler_ID = value.Id;
					}
					else
					{
						this._Scheduler_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Scheduler_Weekly");
				}
			}
		}

		/// <summary>
		/// Same pattern as Scheduler_Daily, with a cascading delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Yearly_WF_Schedule", Storage="_Scheduler_Yearly", ThisKey="Scheduler_ID", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE")]
		public Scheduler_Yearly Scheduler_Yearly
		{
			get
			{
				return this._Scheduler_Yearly.Entity;
			}
			set
			{
				Scheduler_Yearly previousValue = this._Scheduler_Yearly.Entity;
				if (((previousValue != value) 
							|| (this._Scheduler_Yearly.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Scheduler_Yearly.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._Scheduler_Yearly.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						this._Scheduler_ID = value.Id;
					}
					else
					{
						this._Scheduler_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Scheduler_Yearly");
				}
			}
		}

		/// <summary>
		/// Links ID_WF_Timestamp to WF_Timestamp.ID; the setter follows the same detach, attach and
		/// key-copy steps as Group_Child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Schedule", Storage="_WF_Timestamp", ThisKey="ID_WF_Timestamp", OtherKey="ID", IsForeignKey=true)]
		public WF_Timestamp WF_Timestamp
		{
			get
			{
				return this._WF_Timestamp.Entity;
			}
			set
			{
				WF_Timestamp previousValue = this._WF_Timestamp.Entity;
				if (((previousValue != value) 
							|| (this._WF_Timestamp.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Timestamp.Entity = null;
						previousValue.WF_Schedule.Remove(this);
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						value.WF_Schedule.Add(this);
						this._ID_WF_Timestamp = value.ID;
					}
					else
					{
						this._ID_WF_Timestamp = default(int);
					}
					this.SendPropertyChanged("WF_Timestamp");
				}
			}
		}

		/// <summary>
		/// LINQ to SQL handles PropertyChanging so that it can keep the original values before a
		/// write, and it needs them to build updates.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so subclasses can hook notifications; a null handler means no one is listening,
		/// and the raise is skipped.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Each call creates new args carrying the property name, unlike the shared empty args used
		/// for the changing event.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Contains configuration for test mode.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_TestMode")]
	public class WF_TestMode : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty args, as in WF_Schedule.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		/// <summary>
		/// Plain key column with no association and no HasLoadedOrAssignedValue guard, so it can be
		/// changed at any time.
		/// </summary>
		private int _ID_WF_Timestamp;

		private bool _TestModeEnabled;

		private string _Source;

		/// <summary>
		/// The constructor has no EntityRef fields to set up, so it is empty.
		/// </summary>
		public WF_TestMode()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Timestamp", DbType="Int NOT NULL")]
		public int ID_WF_Timestamp
		{
			get
			{
				return this._ID_WF_Timestamp;
			}
			set
			{
				if ((this._ID_WF_Timestamp != value))
				{
					this.SendPropertyChanging();
					this._ID_WF_Timestamp = value;
					this.SendPropertyChanged("ID_WF_Timestamp");
				}
			}
		}

		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so a new row starts with test mode off.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TestModeEnabled", DbType="Bit NOT NULL")]
		public bool TestModeEnabled
		{
			get
			{
				return this._TestModeEnabled;
			}
			set
			{
				if ((this._TestModeEnabled != value))
				{
					this.SendPropertyChanging();
					this._TestModeEnabled = value;
					this.SendPropertyChanged("TestModeEnabled");
				}
			}
		}

		/// <summary>
		/// Nullable NVarChar(MAX); a null Source is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="NVarChar(MAX)")]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before each write, with shared empty args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after each write, with the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
