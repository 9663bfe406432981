#pragma warning disable 1591

namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Table dbo.Agent, mapped like the designer-generated entities beside it: columns as in the tenant
	/// schema (017 FsTenantInit), associations as the entities that link to it name them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Agent")]
	public partial class Agent : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Description;
		
		private string _Hash;
		
		private int? _ID_Service_Portal;
		
		private string _Name;
		
		private EntityRef<Service_Portal> _Service_Portal;
		
		public Agent()
		{
			this._Service_Portal = default(EntityRef<Service_Portal>);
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hash", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Service_Portal", DbType="Int")]
		public int? ID_Service_Portal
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Agent", Storage="_Service_Portal", ThisKey="ID_Service_Portal", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Agent.Remove(this);
					}
					this._Service_Portal.Entity = value;
					if ((value != null))
					{
						value.Agent.Add(this);
						this._ID_Service_Portal = value.ID;
					}
					else
					{
						this._ID_Service_Portal = default(int?);
					}
					this.SendPropertyChanged("Service_Portal");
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
