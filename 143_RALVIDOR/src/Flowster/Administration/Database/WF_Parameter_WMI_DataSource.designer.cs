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
	/// Table dbo.WF_Parameter_WMI_DataSource, mapped like the designer-generated entities beside it: columns as in the tenant
	/// schema (017 FsTenantInit), associations as the entities that link to it name them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_WMI_DataSource")]
	public partial class WF_Parameter_WMI_DataSource : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_Control_Type;
		
		private int _ID_DataSourceType;
		
		private int? _ID_WorkflowParameter;
		
		private string _Machine;
		
		private string _Password;
		
		private string _Query;
		
		private string _Username;
		
		private EntityRef<WF_Parameter> _WF_Parameter;
		
		public WF_Parameter_WMI_DataSource()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WorkflowParameter", DbType="Int")]
		public int? ID_WorkflowParameter
		{
			get
			{
				return this._ID_WorkflowParameter;
			}
			set
			{
				if ((this._ID_WorkflowParameter != value))
				{
					if (this._WF_Parameter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_WorkflowParameter = value;
					this.SendPropertyChanged("ID_WorkflowParameter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Machine", DbType="NVarChar(MAX)")]
		public string Machine
		{
			get
			{
				return this._Machine;
			}
			set
			{
				if ((this._Machine != value))
				{
					this.SendPropertyChanging();
					this._Machine = value;
					this.SendPropertyChanged("Machine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(MAX)")]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Query", DbType="NVarChar(MAX)")]
		public string Query
		{
			get
			{
				return this._Query;
			}
			set
			{
				if ((this._Query != value))
				{
					this.SendPropertyChanging();
					this._Query = value;
					this.SendPropertyChanged("Query");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Username", DbType="NVarChar(MAX)")]
		public string Username
		{
			get
			{
				return this._Username;
			}
			set
			{
				if ((this._Username != value))
				{
					this.SendPropertyChanging();
					this._Username = value;
					this.SendPropertyChanged("Username");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_WMI_DataSource", Storage="_WF_Parameter", ThisKey="ID_WorkflowParameter", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.WF_Parameter_WMI_DataSource.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_WMI_DataSource.Add(this);
						this._ID_WorkflowParameter = value.ID;
					}
					else
					{
						this._ID_WorkflowParameter = default(int?);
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
