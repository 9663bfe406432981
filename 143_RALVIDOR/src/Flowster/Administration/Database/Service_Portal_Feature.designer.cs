using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Service_Portal_Feature")]
	public class Service_Portal_Feature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_Service_Portal;
		
		private bool _Setting;
		
		private bool _Security;
		
		private bool _Agent;
		
		private bool _Configuration;
		
		private EntityRef<Service_Portal> _Service_Portal;
		
		public Service_Portal_Feature()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Setting", DbType="Bit NOT NULL")]
		public bool Setting
		{
			get
			{
				return this._Setting;
			}
			set
			{
				if ((this._Setting != value))
				{
					this.SendPropertyChanging();
					this._Setting = value;
					this.SendPropertyChanged("Setting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Security", DbType="Bit NOT NULL")]
		public bool Security
		{
			get
			{
				return this._Security;
			}
			set
			{
				if ((this._Security != value))
				{
					this.SendPropertyChanging();
					this._Security = value;
					this.SendPropertyChanged("Security");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Agent", DbType="Bit NOT NULL")]
		public bool Agent
		{
			get
			{
				return this._Agent;
			}
			set
			{
				if ((this._Agent != value))
				{
					this.SendPropertyChanging();
					this._Agent = value;
					this.SendPropertyChanged("Agent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Configuration", DbType="Bit NOT NULL")]
		public bool Configuration
		{
			get
			{
				return this._Configuration;
			}
			set
			{
				if ((this._Configuration != value))
				{
					this.SendPropertyChanging();
					this._Configuration = value;
					this.SendPropertyChanged("Configuration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_Portal_Service_Portal_Feature", Storage="_Service_Portal", ThisKey="ID_Service_Portal", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.Service_Portal_Feature.Remove(this);
					}
					this._Service_Portal.Entity = value;
					if ((value != null))
					{
						value.Service_Portal_Feature.Add(this);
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
