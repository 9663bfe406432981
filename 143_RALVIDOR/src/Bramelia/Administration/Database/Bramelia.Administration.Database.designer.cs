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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Scheduler_Monthly")]
	public class Scheduler_Monthly : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Repeat_each;
		
		private bool _Repeat_after;
		
		private System.DateTime _Start;
		
		private System.Nullable<bool> _Stop_Never;
		
		private System.Nullable<int> _Stop_After;
		
		private System.Nullable<System.DateTime> _Stop_On;
		
		private EntitySet<WF_Schedule> _WF_Schedule;

		public Scheduler_Monthly()
		{
			this._WF_Schedule = new EntitySet<WF_Schedule>(new Action<WF_Schedule>(this.attach_WF_Schedule), new Action<WF_Schedule>(this.detach_WF_Schedule));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_each", DbType="Int NOT NULL")]
		public int Repeat_each
		{
			get
			{
				return this._Repeat_each;
			}
			set
			{
				if ((this._Repeat_each != value))
				{
					this.SendPropertyChanging();
					this._Repeat_each = value;
					this.SendPropertyChanged("Repeat_each");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_after", DbType="Bit NOT NULL")]
		public bool Repeat_after
		{
			get
			{
				return this._Repeat_after;
			}
			set
			{
				if ((this._Repeat_after != value))
				{
					this.SendPropertyChanging();
					this._Repeat_after = value;
					this.SendPropertyChanged("Repeat_after");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Start", DbType="DateTime NOT NULL")]
		public System.DateTime Start
		{
			get
			{
				return this._Start;
			}
			set
			{
				if ((this._Start != value))
				{
					this.SendPropertyChanging();
					this._Start = value;
					this.SendPropertyChanged("Start");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_Never", DbType="Bit")]
		public System.Nullable<bool> Stop_Never
		{
			get
			{
				return this._Stop_Never;
			}
			set
			{
				if ((this._Stop_Never != value))
				{
					this.SendPropertyChanging();
					this._Stop_Never = value;
					this.SendPropertyChanged("Stop_Never");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_After", DbType="Int")]
		public System.Nullable<int> Stop_After
		{
			get
			{
				return this._Stop_After;
			}
			set
			{
				if ((this._Stop_After != value))
				{
					this.SendPropertyChanging();
					this._Stop_After = value;
					this.SendPropertyChanged("Stop_After");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_On", DbType="DateTime")]
		public System.Nullable<System.DateTime> Stop_On
		{
			get
			{
				return this._Stop_On;
			}
			set
			{
				if ((this._Stop_On != value))
				{
					this.SendPropertyChanging();
					this._Stop_On = value;
					this.SendPropertyChanged("Stop_On");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Monthly_WF_Schedule", Storage="_WF_Schedule", ThisKey="Id", OtherKey="Scheduler_ID")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Monthly = this;
		}
		
		private void detach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Monthly = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Scheduler_Weekly")]
	public class Scheduler_Weekly : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Repeat_each_week;
		
		private System.Nullable<bool> _Repeat_day_M;
		
		private System.Nullable<bool> _Repeat_day_T;
		
		private System.Nullable<bool> _Repeat_day_W;
		
		private System.Nullable<bool> _Repeat_day_Th;
		
		private System.Nullable<bool> _Repeat_day_Fr;
		
		private System.Nullable<bool> _Repeat_day_Sa;
		
		private System.Nullable<bool> _Repeat_day_Su;
		
		private System.DateTime _Start;
		
		private System.Nullable<bool> _Stop_Never;
		
		private System.Nullable<int> _Stop_After;
		
		private System.Nullable<System.DateTime> _Stop_on;
		
		private EntitySet<WF_Schedule> _WF_Schedule;

		public Scheduler_Weekly()
		{
			this._WF_Schedule = new EntitySet<WF_Schedule>(new Action<WF_Schedule>(this.attach_WF_Schedule), new Action<WF_Schedule>(this.detach_WF_Schedule));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_each_week", DbType="Int NOT NULL")]
		public int Repeat_each_week
		{
			get
			{
				return this._Repeat_each_week;
			}
			set
			{
				if ((this._Repeat_each_week != value))
				{
					this.SendPropertyChanging();
					this._Repeat_each_week = value;
					this.SendPropertyChanged("Repeat_each_week");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_day_M", DbType="Bit")]
		public System.Nullable<bool> Repeat_day_M
		{
			get
			{
				return this._Repeat_day_M;
			}
			set
			{
				if ((this._Repeat_day_M != value))
				{
					this.SendPropertyChanging();
					this._Repeat_day_M = value;
					this.SendPropertyChanged("Repeat_day_M");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_day_T", DbType="Bit")]
		public System.Nullable<bool> Repeat_day_T
		{
			get
			{
				return this._Repeat_day_T;
			}
			set
			{
				if ((this._Repeat_day_T != value))
				{
					this.SendPropertyChanging();
					this._Repeat_day_T = value;
					this.SendPropertyChanged("Repeat_day_T");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_day_W", DbType="Bit")]
		public System.Nullable<bool> Repeat_day_W
		{
			get
			{
				return this._Repeat_day_W;
			}
			set
			{
				if ((this._Repeat_day_W != value))
				{
					this.SendPropertyChanging();
					this._Repeat_day_W = value;
					this.SendPropertyChanged("Repeat_day_W");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_day_Th", DbType="Bit")]
		public System.Nullable<bool> Repeat_day_Th
		{
			get
			{
				return this._Repeat_day_Th;
			}
			set
			{
				if ((this._Repeat_day_Th != value))
				{
					this.SendPropertyChanging();
					this._Repeat_day_Th = value;
					this.SendPropertyChanged("Repeat_day_Th");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_day_Fr", DbType="Bit")]
		public System.Nullable<bool> Repeat_day_Fr
		{
			get
			{
				return this._Repeat_day_Fr;
			}
			set
			{
				if ((this._Repeat_day_Fr != value))
				{
					this.SendPropertyChanging();
					this._Repeat_day_Fr = value;
					this.SendPropertyChanged("Repeat_day_Fr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_day_Sa", DbType="Bit")]
		public System.Nullable<bool> Repeat_day_Sa
		{
			get
			{
				return this._Repeat_day_Sa;
			}
			set
			{
				if ((this._Repeat_day_Sa != value))
				{
					this.SendPropertyChanging();
					this._Repeat_day_Sa = value;
					this.SendPropertyChanged("Repeat_day_Sa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_day_Su", DbType="Bit")]
		public System.Nullable<bool> Repeat_day_Su
		{
			get
			{
				return this._Repeat_day_Su;
			}
			set
			{
				if ((this._Repeat_day_Su != value))
				{
					this.SendPropertyChanging();
					this._Repeat_day_Su = value;
					this.SendPropertyChanged("Repeat_day_Su");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Start", DbType="DateTime NOT NULL")]
		public System.DateTime Start
		{
			get
			{
				return this._Start;
			}
			set
			{
				if ((this._Start != value))
				{
					this.SendPropertyChanging();
					this._Start = value;
					this.SendPropertyChanged("Start");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_Never", DbType="Bit")]
		public System.Nullable<bool> Stop_Never
		{
			get
			{
				return this._Stop_Never;
			}
			set
			{
				if ((this._Stop_Never != value))
				{
					this.SendPropertyChanging();
					this._Stop_Never = value;
					this.SendPropertyChanged("Stop_Never");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_After", DbType="Int")]
		public System.Nullable<int> Stop_After
		{
			get
			{
				return this._Stop_After;
			}
			set
			{
				if ((this._Stop_After != value))
				{
					this.SendPropertyChanging();
					this._Stop_After = value;
					this.SendPropertyChanged("Stop_After");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_on", DbType="DateTime")]
		public System.Nullable<System.DateTime> Stop_on
		{
			get
			{
				return this._Stop_on;
			}
			set
			{
				if ((this._Stop_on != value))
				{
					this.SendPropertyChanging();
					this._Stop_on = value;
					this.SendPropertyChanged("Stop_on");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Weekly_WF_Schedule", Storage="_WF_Schedule", ThisKey="Id", OtherKey="Scheduler_ID")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Weekly = this;
		}
		
		private void detach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Weekly = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Scheduler_Yearly")]
	public class Scheduler_Yearly : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Repeat_each;
		
		private System.DateTime _Start;
		
		private System.Nullable<bool> _Stop_Never;
		
		private System.Nullable<int> _Stop_After;
		
		private System.Nullable<System.DateTime> _Stop_on;
		
		private EntitySet<WF_Schedule> _WF_Schedule;

		public Scheduler_Yearly()
		{
			this._WF_Schedule = new EntitySet<WF_Schedule>(new Action<WF_Schedule>(this.attach_WF_Schedule), new Action<WF_Schedule>(this.detach_WF_Schedule));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_each", DbType="Int NOT NULL")]
		public int Repeat_each
		{
			get
			{
				return this._Repeat_each;
			}
			set
			{
				if ((this._Repeat_each != value))
				{
					this.SendPropertyChanging();
					this._Repeat_each = value;
					this.SendPropertyChanged("Repeat_each");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Start", DbType="DateTime NOT NULL")]
		public System.DateTime Start
		{
			get
			{
				return this._Start;
			}
			set
			{
				if ((this._Start != value))
				{
					this.SendPropertyChanging();
					this._Start = value;
					this.SendPropertyChanged("Start");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_Never", DbType="Bit")]
		public System.Nullable<bool> Stop_Never
		{
			get
			{
				return this._Stop_Never;
			}
			set
			{
				if ((this._Stop_Never != value))
				{
					this.SendPropertyChanging();
					this._Stop_Never = value;
					this.SendPropertyChanged("Stop_Never");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_After", DbType="Int")]
		public System.Nullable<int> Stop_After
		{
			get
			{
				return this._Stop_After;
			}
			set
			{
				if ((this._Stop_After != value))
				{
					this.SendPropertyChanging();
					this._Stop_After = value;
					this.SendPropertyChanged("Stop_After");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_on", DbType="DateTime")]
		public System.Nullable<System.DateTime> Stop_on
		{
			get
			{
				return this._Stop_on;
			}
			set
			{
				if ((this._Stop_on != value))
				{
					this.SendPropertyChanging();
					this._Stop_on = value;
					this.SendPropertyChanged("Stop_on");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Yearly_WF_Schedule", Storage="_WF_Schedule", ThisKey="Id", OtherKey="Scheduler_ID")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Yearly = this;
		}
		
		private void detach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Yearly = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Script")]
	public class Script : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		private string _Description;
		
		private int _FolderID;
		
		private string _Value;
		
		private string _Type;
		
		private System.Nullable<int> _VersionID;
		
		private System.Nullable<bool> _IsActive;
		
		private System.Nullable<System.DateTime> _Timestamp;
		
		private EntitySet<Script_Group_Mapping> _Script_Group_Mapping;
		
		private EntitySet<Scripts_Timestamps_Mapping> _Scripts_Timestamps_Mapping;
		
		private EntityRef<Script_Folder> _Script_Folder;
		
		private EntityRef<Script_Version> _Script_Version;

		public Script()
		{
			this._Script_Group_Mapping = new EntitySet<Script_Group_Mapping>(new Action<Script_Group_Mapping>(this.attach_Script_Group_Mapping), new Action<Script_Group_Mapping>(this.detach_Script_Group_Mapping));
			this._Scripts_Timestamps_Mapping = new EntitySet<Scripts_Timestamps_Mapping>(new Action<Scripts_Timestamps_Mapping>(this.attach_Scripts_Timestamps_Mapping), new Action<Scripts_Timestamps_Mapping>(this.detach_Scripts_Timestamps_Mapping));
			this._Script_Folder = default(EntityRef<Script_Folder>);
			this._Script_Version = default(EntityRef<Script_Version>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderID", DbType="Int NOT NULL")]
		public int FolderID
		{
			get
			{
				return this._FolderID;
			}
			set
			{
				if ((this._FolderID != value))
				{
					if (this._Script_Folder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FolderID = value;
					this.SendPropertyChanged("FolderID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(MAX)")]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VersionID", DbType="Int")]
		public System.Nullable<int> VersionID
		{
			get
			{
				return this._VersionID;
			}
			set
			{
				if ((this._VersionID != value))
				{
					if (this._Script_Version.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VersionID = value;
					this.SendPropertyChanged("VersionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit")]
		public System.Nullable<bool> IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Timestamp", DbType="DateTime")]
		public System.Nullable<System.DateTime> Timestamp
		{
			get
			{
				return this._Timestamp;
			}
			set
			{
				if ((this._Timestamp != value))
				{
					this.SendPropertyChanging();
					this._Timestamp = value;
					this.SendPropertyChanged("Timestamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Script_Group_Mapping", Storage="_Script_Group_Mapping", ThisKey="ID", OtherKey="Id_Script")]
		public EntitySet<Script_Group_Mapping> Script_Group_Mapping
		{
			get
			{
				return this._Script_Group_Mapping;
			}
			set
			{
				this._Script_Group_Mapping.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Scripts_Timestamps_Mapping", Storage="_Scripts_Timestamps_Mapping", ThisKey="ID", OtherKey="ScriptID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Folder_Script", Storage="_Script_Folder", ThisKey="FolderID", OtherKey="ID", IsForeignKey=true)]
		public Script_Folder Script_Folder
		{
			get
			{
				return this._Script_Folder.Entity;
			}
			set
			{
				Script_Folder previousValue = this._Script_Folder.Entity;
				if (((previousValue != value) 
							|| (this._Script_Folder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Script_Folder.Entity = null;
						previousValue.Script.Remove(this);
					}
					this._Script_Folder.Entity = value;
					if ((value != null))
					{
						value.Script.Add(this);
						this._FolderID = value.ID;
					}
					else
					{
						this._FolderID = default(int);
					}
					this.SendPropertyChanged("Script_Folder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Version_Script", Storage="_Script_Version", ThisKey="VersionID", OtherKey="ID", IsForeignKey=true)]
		public Script_Version Script_Version
		{
			get
			{
				return this._Script_Version.Entity;
			}
			set
			{
				Script_Version previousValue = this._Script_Version.Entity;
				if (((previousValue != value) 
							|| (this._Script_Version.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Script_Version.Entity = null;
						previousValue.Script.Remove(this);
					}
					this._Script_Version.Entity = value;
					if ((value != null))
					{
						value.Script.Add(this);
						this._VersionID = value.ID;
					}
					else
					{
						this._VersionID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Script_Version");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Script_Group_Mapping(Script_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Script = this;
		}
		
		private void detach_Script_Group_Mapping(Script_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Script = null;
		}

		private void attach_Scripts_Timestamps_Mapping(Scripts_Timestamps_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Script = this;
		}
		
		private void detach_Scripts_Timestamps_Mapping(Scripts_Timestamps_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Script = null;
		}
	}
}
#pragma warning restore 1591
