/*
 * Maps rows of dbo.WF_Log: a WF_Guid string, a text payload, a start time and an optional end
 * time, a type label, comments and several integer keys. Only ID_Group_Child and ID_WF_Timestamp
 * are backed by EntityRef associations. ID_Instance and ID_Approval_Detail are plain columns with
 * no reference guard. Every setter compares first and raises PropertyChanging then PropertyChanged
 * only on a real change. The association setters keep the parents' WF_Log collections and the raw
 * keys in step, and cutting the WF_Timestamp link marks the row for deletion because that
 * association is DeleteOnNull.
 */
namespace RALVIDOR.Flowster.Administration.Database
{
	using global::System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Data;
	using global::System.Collections.Generic;
	using global::System.Reflection;
	using global::System.Linq;
	using global::System.Linq.Expressions;
	using global::System.ComponentModel;
	using global::System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Log")]
	public class WF_Log : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _ID;
		
		private string _WF_Guid;
		
		private string _Data;
		
		private System.DateTime _Start_Timestamp;
		
		private System.Nullable<System.DateTime> _End_Timestamp;

		private int _ID_Group_Child;

		private string _Type;
		
		private Nullable<int> _ID_Approval_Detail;
		
		private string _Comments;
		
		private int _ID_Instance;

		private int _ID_WF_Timestamp;

		private EntityRef<Group_Child> _Group_Child;
		
		private EntityRef<WF_Timestamp> _WF_Timestamp;

		#region Event handling

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		public WF_Log()
		{
			this._Group_Child = default(EntityRef<Group_Child>);
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
		}

		/// <summary>
		/// New rows hold 0 here until SubmitChanges inserts them and reads the identity value back.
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
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the value against the 100-character column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WF_Guid", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string WF_Guid
		{
			get
			{
				return this._WF_Guid;
			}
			set
			{
				// String != compares contents, so assigning an equal string from a different
				// instance raises no events.
				if ((this._WF_Guid != value))
				{
					this.SendPropertyChanging();
					this._WF_Guid = value;
					this.SendPropertyChanged("WF_Guid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Start_Timestamp", DbType="DateTime NOT NULL")]
		public System.DateTime Start_Timestamp
		{
			get
			{
				return this._Start_Timestamp;
			}
			set
			{
				// Equality looks at ticks only, so a different Kind with the same ticks is no
				// change; SQL datetime also rounds to about 1/300 second, so a value read back
				// after submit can differ slightly from the one set.
				if ((this._Start_Timestamp != value))
				{
					this.SendPropertyChanging();
					this._Start_Timestamp = value;
					this.SendPropertyChanged("Start_Timestamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Timestamp", DbType="DateTime")]
		public System.Nullable<System.DateTime> End_Timestamp
		{
			get
			{
				return this._End_Timestamp;
			}
			set
			{
				// Null maps to a NULL column; a set value against null counts as a change, two
				// nulls do not.
				if ((this._End_Timestamp != value))
				{
					this.SendPropertyChanging();
					this._End_Timestamp = value;
					this.SendPropertyChanged("End_Timestamp");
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
		
		/// <summary>
		/// Non-nullable column of up to 50 characters, so a value must be given before the row is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		/// <summary>
		/// No association is declared for this key in this class, so no reference guard runs and
		/// any int or null is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Approval_Detail", DbType="Int")]
		public Nullable<int> ID_Approval_Detail
		{
			get
			{
				return this._ID_Approval_Detail;
			}
			set
			{
				if ((this._ID_Approval_Detail != value))
				{
					this.SendPropertyChanging();
					this._ID_Approval_Detail = value;
					this.SendPropertyChanged("ID_Approval_Detail");
				}
			}
		}
		
		/// <summary>
		/// Unlike Data, this column is nullable; null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comments", DbType="NVarChar(MAX)")]
		public string Comments
		{
			get
			{
				return this._Comments;
			}
			set
			{
				if ((this._Comments != value))
				{
					this.SendPropertyChanging();
					this._Comments = value;
					this.SendPropertyChanged("Comments");
				}
			}
		}
		
		/// <summary>
		/// Another plain key with no EntityRef here, so it can be changed at any time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Instance", DbType="Int NOT NULL")]
		public int ID_Instance
		{
			get
			{
				return this._ID_Instance;
			}
			set
			{
				if ((this._ID_Instance != value))
				{
					this.SendPropertyChanging();
					this._ID_Instance = value;
					this.SendPropertyChanged("ID_Instance");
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
					// Once the WF_Timestamp reference is loaded or assigned, a differing raw key
					// throws; change the link through WF_Timestamp instead.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_Log", Storage="_Group_Child", ThisKey="ID_Group_Child", OtherKey="ID", IsForeignKey=true)]
		public Group_Child Group_Child
		{
			get
			{
				return this._Group_Child.Entity;
			}
			set
			{
				Group_Child previousValue = this._Group_Child.Entity;
				if (((previousValue != value) 
							|| (this._Group_Child.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Group_Child.Entity = null;
						previousValue.WF_Log.Remove(this);
					}
					this._Group_Child.Entity = value;
					if ((value != null))
					{
						value.WF_Log.Add(this);
						this._ID_Group_Child = value.ID;
					}
					else
					{
						// This association has no DeleteOnNull, so cutting the Group_Child link
						// leaves the row in place with key 0.
						this._ID_Group_Child = default(int);
					}
					this.SendPropertyChanged("Group_Child");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull: setting WF_Timestamp to null makes SubmitChanges delete this log row;
		/// DeleteRule is database metadata and removes nothing in memory.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Log", Storage="_WF_Timestamp", ThisKey="ID_WF_Timestamp", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						// Nulling the reference before the old timestamp's Remove means any
						// callback into this setter finds previous and new value both null and
						// does nothing.
						this._WF_Timestamp.Entity = null;
						previousValue.WF_Log.Remove(this);
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						value.WF_Log.Add(this);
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
	}
}
