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
	/// Table dbo.WF_Parameter_VMwareHostPicker_DataSource, mapped like the designer-generated entities beside it: columns as in the tenant
	/// schema (017 FsTenantInit), associations as the entities that link to it name them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_VMwareHostPicker_DataSource")]
	public partial class WF_Parameter_VMwareHostPicker_DataSource : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Datacenter;
		
		private int _ID_Control_Type;
		
		private int _ID_DataSourceType;
		
		private int? _ID_WF_Parameter;
		
		private string _Pass;
		
		private int? _Port;
		
		private bool? _Secure;
		
		private string _Server;
		
		private string _User;
		
		private EntityRef<WF_Parameter> _WF_Parameter;
		
		public WF_Parameter_VMwareHostPicker_DataSource()
		{
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Datacenter", DbType="NVarChar(MAX)")]
		public string Datacenter
		{
			get
			{
				return this._Datacenter;
			}
			set
			{
				if ((this._Datacenter != value))
				{
					this.SendPropertyChanging();
					this._Datacenter = value;
					this.SendPropertyChanged("Datacenter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Control_Type", DbType="Int NOT NULL")]
		public int ID_Control_Type
		{
			get
			{
				return this._ID_Control_Type;
			}
			set
			{
				if ((this._ID_Control_Type != value))
				{
					this.SendPropertyChanging();
					this._ID_Control_Type = value;
					this.SendPropertyChanged("ID_Control_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DataSourceType", DbType="Int NOT NULL")]
		public int ID_DataSourceType
		{
			get
			{
				return this._ID_DataSourceType;
			}
			set
			{
				if ((this._ID_DataSourceType != value))
				{
					this.SendPropertyChanging();
					this._ID_DataSourceType = value;
					this.SendPropertyChanged("ID_DataSourceType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Parameter", DbType="Int")]
		public int? ID_WF_Parameter
		{
			get
			{
				return this._ID_WF_Parameter;
			}
			set
			{
				if ((this._ID_WF_Parameter != value))
				{
					if (this._WF_Parameter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_WF_Parameter = value;
					this.SendPropertyChanged("ID_WF_Parameter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pass", DbType="NVarChar(MAX)")]
		public string Pass
		{
			get
			{
				return this._Pass;
			}
			set
			{
				if ((this._Pass != value))
				{
					this.SendPropertyChanging();
					this._Pass = value;
					this.SendPropertyChanged("Pass");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Port", DbType="Int")]
		public int? Port
		{
			get
			{
				return this._Port;
			}
			set
			{
				if ((this._Port != value))
				{
					this.SendPropertyChanging();
					this._Port = value;
					this.SendPropertyChanged("Port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Secure", DbType="Bit")]
		public bool? Secure
		{
			get
			{
				return this._Secure;
			}
			set
			{
				if ((this._Secure != value))
				{
					this.SendPropertyChanging();
					this._Secure = value;
					this.SendPropertyChanged("Secure");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Server", DbType="NVarChar(MAX)")]
		public string Server
		{
			get
			{
				return this._Server;
			}
			set
			{
				if ((this._Server != value))
				{
					this.SendPropertyChanging();
					this._Server = value;
					this.SendPropertyChanged("Server");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_User", DbType="NVarChar(MAX)")]
		public string User
		{
			get
			{
				return this._User;
			}
			set
			{
				if ((this._User != value))
				{
					this.SendPropertyChanging();
					this._User = value;
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_VMwareHostPicker_DataSource", Storage="_WF_Parameter", ThisKey="ID_WF_Parameter", OtherKey="ID", IsForeignKey=true)]
		public WF_Parameter WF_Parameter
		{
			get
			{
				return this._WF_Parameter.Entity;
			}
			set
			{
				WF_Parameter previousValue = this._WF_Parameter.Entity;
				if (((previousValue != value) 
							|| (this._WF_Parameter.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Parameter.Entity = null;
						previousValue.WF_Parameter_VMwareHostPicker_DataSource.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_VMwareHostPicker_DataSource.Add(this);
						this._ID_WF_Parameter = value.ID;
					}
					else
					{
						this._ID_WF_Parameter = default(int?);
					}
					this.SendPropertyChanged("WF_Parameter");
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
