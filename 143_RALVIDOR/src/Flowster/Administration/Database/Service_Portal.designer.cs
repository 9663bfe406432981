using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Service_Portal")]
	public class Service_Portal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		private string _Description;
		
		private string _Hash;
		
		private System.Data.Linq.Binary _Image;
		
		private string _Url;
		
		private System.Nullable<bool> _IsShown;
		
		private EntitySet<Agent> _Agent;
		
		private EntitySet<Service_Portal_Feature> _Service_Portal_Feature;
		
		private EntitySet<Service_Portal_Group> _Service_Portal_Group;
		
		private EntitySet<Service_Portal_Setting> _Service_Portal_Setting;
		
		private EntitySet<Service_Portal_User> _Service_Portal_User;
		
		public Service_Portal()
		{
			this._Agent = new EntitySet<Agent>(new Action<Agent>(this.attach_Agent), new Action<Agent>(this.detach_Agent));
			this._Service_Portal_Feature = new EntitySet<Service_Portal_Feature>(new Action<Service_Portal_Feature>(this.attach_Service_Portal_Feature), new Action<Service_Portal_Feature>(this.detach_Service_Portal_Feature));
			this._Service_Portal_Group = new EntitySet<Service_Portal_Group>(new Action<Service_Portal_Group>(this.attach_Service_Portal_Group), new Action<Service_Portal_Group>(this.detach_Service_Portal_Group));
			this._Service_Portal_Setting = new EntitySet<Service_Portal_Setting>(new Action<Service_Portal_Setting>(this.attach_Service_Portal_Setting), new Action<Service_Portal_Setting>(this.detach_Service_Portal_Setting));
			this._Service_Portal_User = new EntitySet<Service_Portal_User>(new Action<Service_Portal_User>(this.attach_Service_Portal_User), new Action<Service_Portal_User>(this.detach_Service_Portal_User));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hash", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Hash
		{
			get
			{
				return this._Hash;
			}
			set
			{
				if ((this._Hash != value))
				{
					this.SendPropertyChanging();
					this._Hash = value;
					this.SendPropertyChanged("Hash");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Image", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Image
		{
			get
			{
				return this._Image;
			}
			set
			{
				if ((this._Image != value))
				{
					this.SendPropertyChanging();
					this._Image = value;
					this.SendPropertyChanged("Image");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Url", DbType="NVarChar(100)")]
		public string Url
		{
			get
			{
				return this._Url;
			}
			set
			{
				if ((this._Url != value))
				{
					this.SendPropertyChanging();
					this._Url = value;
					this.SendPropertyChanged("Url");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsShown", DbType="Bit")]
		public System.Nullable<bool> IsShown
		{
			get
			{
				return this._IsShown;
			}
			set
			{
				if ((this._IsShown != value))
				{
					this.SendPropertyChanging();
					this._IsShown = value;
					this.SendPropertyChanged("IsShown");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Agent", Storage="_Agent", ThisKey="ID", OtherKey="ID_Service_Portal")]
		public EntitySet<Agent> Agent
		{
			get
			{
				return this._Agent;
			}
			set
			{
				this._Agent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Service_Portal_Feature", Storage="_Service_Portal_Feature", ThisKey="ID", OtherKey="ID_Service_Portal")]
		public EntitySet<Service_Portal_Feature> Service_Portal_Feature
		{
			get
			{
				return this._Service_Portal_Feature;
			}
			set
			{
				this._Service_Portal_Feature.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Service_Portal_Group", Storage="_Service_Portal_Group", ThisKey="ID", OtherKey="ID_Service_Portal")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Service_Portal_Setting", Storage="_Service_Portal_Setting", ThisKey="ID", OtherKey="ID_Service_Portal")]
		public EntitySet<Service_Portal_Setting> Service_Portal_Setting
		{
			get
			{
				return this._Service_Portal_Setting;
			}
			set
			{
				this._Service_Portal_Setting.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Service_Portal_User", Storage="_Service_Portal_User", ThisKey="ID", OtherKey="ID_Service_Portal")]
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
		
		private void attach_Agent(Agent entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = this;
		}
		
		private void detach_Agent(Agent entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = null;
		}
		
		private void attach_Service_Portal_Feature(Service_Portal_Feature entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = this;
		}
		
		private void detach_Service_Portal_Feature(Service_Portal_Feature entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = null;
		}
		
		private void attach_Service_Portal_Group(Service_Portal_Group entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = this;
		}
		
		private void detach_Service_Portal_Group(Service_Portal_Group entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = null;
		}
		
		private void attach_Service_Portal_Setting(Service_Portal_Setting entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = this;
		}
		
		private void detach_Service_Portal_Setting(Service_Portal_Setting entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = null;
		}
		
		private void attach_Service_Portal_User(Service_Portal_User entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = this;
		}
		
		private void detach_Service_Portal_User(Service_Portal_User entity)
		{
			this.SendPropertyChanging();
			entity.Service_Portal = null;
		}
	}
}
#pragma warning restore 1591
