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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[Group]")]
	public class Group : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private string _Name;

		private System.Nullable<int> _ParentID;

		private string _Description;

		private string _Type;

		private EntitySet<Group_Child_Mapping> _Group_Child_Mapping;

		private EntitySet<Role_Group> _Role_Group;

		private EntitySet<Runtime_Group_Security_Group_Mapping> _Runtime_Group_Security_Group_Mapping;

		private EntitySet<Script_Folder_Group_Mapping> _Script_Folder_Group_Mapping;

		private EntitySet<Script_Group_Mapping> _Script_Group_Mapping;

		private EntitySet<Service_Portal_Group> _Service_Portal_Group;

		private EntitySet<Web_Service_Group> _Web_Service_Group;

		private EntitySet<WF_Group> _WF_Group;

	    public Group()
		{
			_Group_Child_Mapping = new EntitySet<Group_Child_Mapping>(new Action<Group_Child_Mapping>(this.attach_Group_Child_Mapping), new Action<Group_Child_Mapping>(this.detach_Group_Child_Mapping));
			_Role_Group = new EntitySet<Role_Group>(new Action<Role_Group>(this.attach_Role_Group), new Action<Role_Group>(this.detach_Role_Group));
			_Runtime_Group_Security_Group_Mapping = new EntitySet<Runtime_Group_Security_Group_Mapping>(new Action<Runtime_Group_Security_Group_Mapping>(this.attach_Runtime_Group_Security_Group_Mapping), new Action<Runtime_Group_Security_Group_Mapping>(this.detach_Runtime_Group_Security_Group_Mapping));
			_Script_Folder_Group_Mapping = new EntitySet<Script_Folder_Group_Mapping>(new Action<Script_Folder_Group_Mapping>(this.attach_Script_Folder_Group_Mapping), new Action<Script_Folder_Group_Mapping>(this.detach_Script_Folder_Group_Mapping));
			_Script_Group_Mapping = new EntitySet<Script_Group_Mapping>(new Action<Script_Group_Mapping>(this.attach_Script_Group_Mapping), new Action<Script_Group_Mapping>(this.detach_Script_Group_Mapping));
			_Service_Portal_Group = new EntitySet<Service_Portal_Group>(new Action<Service_Portal_Group>(this.attach_Service_Portal_Group), new Action<Service_Portal_Group>(this.detach_Service_Portal_Group));
			_Web_Service_Group = new EntitySet<Web_Service_Group>(new Action<Web_Service_Group>(this.attach_Web_Service_Group), new Action<Web_Service_Group>(this.detach_Web_Service_Group));
			_WF_Group = new EntitySet<WF_Group>(new Action<WF_Group>(this.attach_WF_Group), new Action<WF_Group>(this.detach_WF_Group));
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="Int")]
		public System.Nullable<int> ParentID
		{
			get
			{
				return this._ParentID;
			}
			set
			{
				if ((this._ParentID != value))
				{
					this.SendPropertyChanging();
					this._ParentID = value;
					this.SendPropertyChanged("ParentID");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(50)")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Group_Child_Mapping", Storage="_Group_Child_Mapping", ThisKey="ID", OtherKey="ID_Group")]
		public EntitySet<Group_Child_Mapping> Group_Child_Mapping
		{
			get
			{
				return this._Group_Child_Mapping;
			}
			set
			{
				this._Group_Child_Mapping.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Role_Group", Storage="_Role_Group", ThisKey="ID", OtherKey="ID_Group")]
		public EntitySet<Role_Group> Role_Group
		{
			get
			{
				return this._Role_Group;
			}
			set
			{
				this._Role_Group.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Runtime_Group_Security_Group_Mapping", Storage="_Runtime_Group_Security_Group_Mapping", ThisKey="ID", OtherKey="ID_SecurityGroup")]
		public EntitySet<Runtime_Group_Security_Group_Mapping> Runtime_Group_Security_Group_Mapping
		{
			get
			{
				return this._Runtime_Group_Security_Group_Mapping;
			}
			set
			{
				this._Runtime_Group_Security_Group_Mapping.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Script_Folder_Group_Mapping", Storage="_Script_Folder_Group_Mapping", ThisKey="ID", OtherKey="Id_GR")]
		public EntitySet<Script_Folder_Group_Mapping> Script_Folder_Group_Mapping
		{
			get
			{
				return this._Script_Folder_Group_Mapping;
			}
			set
			{
				this._Script_Folder_Group_Mapping.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Script_Group_Mapping", Storage="_Script_Group_Mapping", ThisKey="ID", OtherKey="Id_GR")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Service_Portal_Group", Storage="_Service_Portal_Group", ThisKey="ID", OtherKey="ID_Group")]
		public EntitySet<Service_Portal_Group> Service_Portal_Group
		{
			get
			{
				return this._Service_Portal_Group;
			}
			set
			{
				this._Service_Portal_Group.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Web_Service_Group", Storage="_Web_Service_Group", ThisKey="ID", OtherKey="ID_Group")]
		public EntitySet<Web_Service_Group> Web_Service_Group
		{
			get
			{
				return this._Web_Service_Group;
			}
			set
			{
				this._Web_Service_Group.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_WF_Group", Storage="_WF_Group", ThisKey="ID", OtherKey="ID_Group")]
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

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Group_Child_Mapping(Group_Child_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_Group_Child_Mapping(Group_Child_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}

		private void attach_Role_Group(Role_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_Role_Group(Role_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}

		private void attach_Runtime_Group_Security_Group_Mapping(Runtime_Group_Security_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_Runtime_Group_Security_Group_Mapping(Runtime_Group_Security_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}

		private void attach_Script_Folder_Group_Mapping(Script_Folder_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_Script_Folder_Group_Mapping(Script_Folder_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}

		private void attach_Script_Group_Mapping(Script_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_Script_Group_Mapping(Script_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}

		private void attach_Service_Portal_Group(Service_Portal_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_Service_Portal_Group(Service_Portal_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}

		private void attach_Web_Service_Group(Web_Service_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_Web_Service_Group(Web_Service_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}

		private void attach_WF_Group(WF_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = this;
		}

		private void detach_WF_Group(WF_Group entity)
		{
			this.SendPropertyChanging();
			entity.Group = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Group_Child")]
	public class Group_Child : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Identifier;
		
		private string _Display_Name;
		
		private System.Nullable<int> _ID_Group_Child_Type;
		
		private string _Domain;
		
		private EntitySet<Group_Child_Mapping> _Group_Child_Mapping;
		
		private EntitySet<Role_User> _Role_User;
		
		private EntitySet<Service_Portal_User> _Service_Portal_User;
		
		private EntitySet<Traffic_Log> _Traffic_Log;
		
		private EntitySet<Vote> _Vote;
		
		private EntitySet<Web_Service_User> _Web_Service_User;
		
		private EntitySet<WF_Checkout> _WF_Checkout;
		
		private EntitySet<WF_Log> _WF_Log;
		
		private EntitySet<WF_Schedule> _WF_Schedule;
		
		private EntitySet<WF_Tracking_Item> _WF_Tracking_Item;
		
		private EntitySet<WF_User> _WF_User;
		
		private EntityRef<Group_Child_Type> _Group_Child_Type;

		public Group_Child()
		{
			_Group_Child_Mapping = new EntitySet<Group_Child_Mapping>(new Action<Group_Child_Mapping>(this.attach_Group_Child_Mapping), new Action<Group_Child_Mapping>(this.detach_Group_Child_Mapping));
			_Role_User = new EntitySet<Role_User>(new Action<Role_User>(this.attach_Role_User), new Action<Role_User>(this.detach_Role_User));
			_Service_Portal_User = new EntitySet<Service_Portal_User>(new Action<Service_Portal_User>(this.attach_Service_Portal_User), new Action<Service_Portal_User>(this.detach_Service_Portal_User));
			_Traffic_Log = new EntitySet<Traffic_Log>(new Action<Traffic_Log>(this.attach_Traffic_Log), new Action<Traffic_Log>(this.detach_Traffic_Log));
			_Vote = new EntitySet<Vote>(new Action<Vote>(this.attach_Vote), new Action<Vote>(this.detach_Vote));
			_Web_Service_User = new EntitySet<Web_Service_User>(new Action<Web_Service_User>(this.attach_Web_Service_User), new Action<Web_Service_User>(this.detach_Web_Service_User));
			_WF_Checkout = new EntitySet<WF_Checkout>(new Action<WF_Checkout>(this.attach_WF_Checkout), new Action<WF_Checkout>(this.detach_WF_Checkout));
			_WF_Log = new EntitySet<WF_Log>(new Action<WF_Log>(this.attach_WF_Log), new Action<WF_Log>(this.detach_WF_Log));
			_WF_Schedule = new EntitySet<WF_Schedule>(new Action<WF_Schedule>(this.attach_WF_Schedule), new Action<WF_Schedule>(this.detach_WF_Schedule));
			_WF_Tracking_Item = new EntitySet<WF_Tracking_Item>(new Action<WF_Tracking_Item>(this.attach_WF_Tracking_Item), new Action<WF_Tracking_Item>(this.detach_WF_Tracking_Item));
			_WF_User = new EntitySet<WF_User>(new Action<WF_User>(this.attach_WF_User), new Action<WF_User>(this.detach_WF_User));
			_Group_Child_Type = default(EntityRef<Group_Child_Type>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Identifier
		{
			get
			{
				return this._Identifier;
			}
			set
			{
				if ((this._Identifier != value))
				{
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Display_Name", DbType="NVarChar(100)")]
		public string Display_Name
		{
			get
			{
				return this._Display_Name;
			}
			set
			{
				if ((this._Display_Name != value))
				{
					this.SendPropertyChanging();
					this._Display_Name = value;
					this.SendPropertyChanged("Display_Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Group_Child_Type", DbType="Int")]
		public System.Nullable<int> ID_Group_Child_Type
		{
			get
			{
				return this._ID_Group_Child_Type;
			}
			set
			{
				if ((this._ID_Group_Child_Type != value))
				{
					if (this._Group_Child_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Group_Child_Type = value;
					this.SendPropertyChanged("ID_Group_Child_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Domain", DbType="NVarChar(500)")]
		public string Domain
		{
			get
			{
				return this._Domain;
			}
			set
			{
				if ((this._Domain != value))
				{
					this.SendPropertyChanging();
					this._Domain = value;
					this.SendPropertyChanged("Domain");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Group_Child_Mapping", Storage="_Group_Child_Mapping", ThisKey="ID", OtherKey="ID_Group_Child")]
		public EntitySet<Group_Child_Mapping> Group_Child_Mapping
		{
			get
			{
				return this._Group_Child_Mapping;
			}
			set
			{
				this._Group_Child_Mapping.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Role_User", Storage="_Role_User", ThisKey="ID", OtherKey="ID_Group_Child")]
		public EntitySet<Role_User> Role_User
		{
			get
			{
				return this._Role_User;
			}
			set
			{
				this._Role_User.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Service_Portal_User", Storage="_Service_Portal_User", ThisKey="ID", OtherKey="ID_Group_Child")]
		public EntitySet<Service_Portal_User> Service_Portal_User
		{
			get
			{
				return this._Service_Portal_User;
			}
			set
			{
				this._Service_Portal_User.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Traffic_Log", Storage="_Traffic_Log", ThisKey="ID", OtherKey="ID_Group_Child")]
		public EntitySet<Traffic_Log> Traffic_Log
		{
			get
			{
				return this._Traffic_Log;
			}
			set
			{
				this._Traffic_Log.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Vote", Storage="_Vote", ThisKey="ID", OtherKey="ID_Group_Child")]
		public EntitySet<Vote> Vote
		{
			get
			{
				return this._Vote;
			}
			set
			{
				this._Vote.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Web_Service_User", Storage="_Web_Service_User", ThisKey="ID", OtherKey="ID_Group_Child")]
		public EntitySet<Web_Service_User> Web_Service_User
		{
			get
			{
				return this._Web_Service_User;
			}
			set
			{
				this._Web_Service_User.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_Checkout", Storage="_WF_Checkout", ThisKey="ID", OtherKey="ID_Group_Child")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_Log", Storage="_WF_Log", ThisKey="ID", OtherKey="ID_Group_Child")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_Schedule", Storage="_WF_Schedule", ThisKey="ID", OtherKey="ID_Group_Child")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_Tracking_Item", Storage="_WF_Tracking_Item", ThisKey="ID", OtherKey="ID_Group_Child")]
		public EntitySet<WF_Tracking_Item> WF_Tracking_Item
		{
			get
			{
				return this._WF_Tracking_Item;
			}
			set
			{
				this._WF_Tracking_Item.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_User", Storage="_WF_User", ThisKey="ID", OtherKey="ID_Group_Child")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Type_Group_Child", Storage="_Group_Child_Type", ThisKey="ID_Group_Child_Type", OtherKey="ID", IsForeignKey=true)]
		public Group_Child_Type Group_Child_Type
		{
			get
			{
				return this._Group_Child_Type.Entity;
			}
			set
			{
				Group_Child_Type previousValue = this._Group_Child_Type.Entity;
				if (((previousValue != value) 
							|| (this._Group_Child_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Group_Child_Type.Entity = null;
						previousValue.Group_Child.Remove(this);
					}
					this._Group_Child_Type.Entity = value;
					if ((value != null))
					{
						value.Group_Child.Add(this);
						this._ID_Group_Child_Type = value.ID;
					}
					else
					{
						this._ID_Group_Child_Type = default(Nullable<int>);
					}
					this.SendPropertyChanged("Group_Child_Type");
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

		private void attach_Group_Child_Mapping(Group_Child_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_Group_Child_Mapping(Group_Child_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_Role_User(Role_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_Role_User(Role_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_Service_Portal_User(Service_Portal_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_Service_Portal_User(Service_Portal_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_Traffic_Log(Traffic_Log entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_Traffic_Log(Traffic_Log entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_Vote(Vote entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_Vote(Vote entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_Web_Service_User(Web_Service_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_Web_Service_User(Web_Service_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_WF_Checkout(WF_Checkout entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_WF_Checkout(WF_Checkout entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_WF_Log(WF_Log entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_WF_Log(WF_Log entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_WF_Tracking_Item(WF_Tracking_Item entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_WF_Tracking_Item(WF_Tracking_Item entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}

		private void attach_WF_User(WF_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = this;
		}

		private void detach_WF_User(WF_User entity)
		{
			this.SendPropertyChanging();
			entity.Group_Child = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Group_Child_Mapping")]
	public class Group_Child_Mapping : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_Group;
		
		private int _ID_Group_Child;
		
		private EntityRef<Group> _Group;
		
		private EntityRef<Group_Child> _Group_Child;
		
		public Group_Child_Mapping()
		{
			_Group = default(EntityRef<Group>);
			_Group_Child = default(EntityRef<Group_Child>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Group", DbType="Int NOT NULL")]
		public int ID_Group
		{
			get
			{
				return this._ID_Group;
			}
			set
			{
				if ((this._ID_Group != value))
				{
					if (this._Group.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Group = value;
					this.SendPropertyChanged("ID_Group");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Group_Child_Mapping", Storage="_Group", ThisKey="ID_Group", OtherKey="ID", IsForeignKey=true)]
		public Group Group
		{
			get
			{
				return this._Group.Entity;
			}
			set
			{
				Group previousValue = this._Group.Entity;
				if (((previousValue != value) 
							|| (this._Group.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Group.Entity = null;
						previousValue.Group_Child_Mapping.Remove(this);
					}
					this._Group.Entity = value;
					if ((value != null))
					{
						value.Group_Child_Mapping.Add(this);
						this._ID_Group = value.ID;
					}
					else
					{
						this._ID_Group = default(int);
					}
					this.SendPropertyChanged("Group");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Group_Child_Mapping", Storage="_Group_Child", ThisKey="ID_Group_Child", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Group_Child_Mapping.Remove(this);
					}
					this._Group_Child.Entity = value;
					if ((value != null))
					{
						value.Group_Child_Mapping.Add(this);
						this._ID_Group_Child = value.ID;
					}
					else
					{
						this._ID_Group_Child = default(int);
					}
					this.SendPropertyChanged("Group_Child");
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
	}
}
#pragma warning restore 1591
