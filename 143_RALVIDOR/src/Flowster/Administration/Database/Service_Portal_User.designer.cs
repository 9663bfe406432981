using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Service_Portal_User")]
	public class Service_Portal_User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_Service_Portal;
		
		private int _ID_Group_Child;
		
		private string _RestAPIToken;
		
		private EntityRef<Service_Portal> _Service_Portal;
		
		private EntityRef<Group_Child> _Group_Child;
		
		public Service_Portal_User()
		{
			this._Service_Portal = default(EntityRef<Service_Portal>);
			this._Group_Child = default(EntityRef<Group_Child>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Service_Portal", DbType="Int NOT NULL")]
		public int ID_Service_Portal
		{
			get
			{
				return this._ID_Service_Portal;
			}
			set
			{
				if ((this._ID_Service_Portal != value))
				{
					if (this._Service_Portal.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Service_Portal = value;
					this.SendPropertyChanged("ID_Service_Portal");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RestAPIToken", DbType="NVarChar(MAX)")]
		public string RestAPIToken
		{
			get
			{
				return this._RestAPIToken;
			}
			set
			{
				if ((this._RestAPIToken != value))
				{
					this.SendPropertyChanging();
					this._RestAPIToken = value;
					this.SendPropertyChanged("RestAPIToken");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Service_Portal_User", Storage="_Service_Portal", ThisKey="ID_Service_Portal", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Service_Portal Service_Portal
		{
			get
			{
				return this._Service_Portal.Entity;
			}
			set
			{
				Service_Portal previousValue = this._Service_Portal.Entity;
				if (((previousValue != value) 
							|| (this._Service_Portal.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Service_Portal.Entity = null;
						previousValue.Service_Portal_User.Remove(this);
					}
					this._Service_Portal.Entity = value;
					if ((value != null))
					{
						value.Service_Portal_User.Add(this);
						this._ID_Service_Portal = value.ID;
					}
					else
					{
						this._ID_Service_Portal = default(int);
					}
					this.SendPropertyChanged("Service_Portal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Service_Portal_User", Storage="_Group_Child", ThisKey="ID_Group_Child", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Service_Portal_User.Remove(this);
					}
					this._Group_Child.Entity = value;
					if ((value != null))
					{
						value.Service_Portal_User.Add(this);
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
