using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_SQL_DataSource")]
	public partial class WF_Parameter_SQL_DataSource : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _ID_WorkflowParameter;
		
		private int _ID_DataSourceType;
		
		private int _ID_Control_Type;
		
		private string _ConnectionString;
		
		private string _Command;
		
		private EntityRef<Custom_Control_Type> _Custom_Control_Type;
		
		private EntityRef<DataSource_Type> _DataSource_Type;
		
		private EntityRef<WF_Parameter> _WF_Parameter;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_WorkflowParameterChanging(System.Nullable<int> value);
    partial void OnID_WorkflowParameterChanged();
    partial void OnID_DataSourceTypeChanging(int value);
    partial void OnID_DataSourceTypeChanged();
    partial void OnID_Control_TypeChanging(int value);
    partial void OnID_Control_TypeChanged();
    partial void OnConnectionStringChanging(string value);
    partial void OnConnectionStringChanged();
    partial void OnCommandChanging(string value);
    partial void OnCommandChanged();
    #endregion
		
		public WF_Parameter_SQL_DataSource()
		{
			this._Custom_Control_Type = default(EntityRef<Custom_Control_Type>);
			this._DataSource_Type = default(EntityRef<DataSource_Type>);
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WorkflowParameter", DbType="Int")]
		public System.Nullable<int> ID_WorkflowParameter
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
					this.OnID_WorkflowParameterChanging(value);
					this.SendPropertyChanging();
					this._ID_WorkflowParameter = value;
					this.SendPropertyChanged("ID_WorkflowParameter");
					this.OnID_WorkflowParameterChanged();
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
					if (this._DataSource_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_DataSourceTypeChanging(value);
					this.SendPropertyChanging();
					this._ID_DataSourceType = value;
					this.SendPropertyChanged("ID_DataSourceType");
					this.OnID_DataSourceTypeChanged();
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
					if (this._Custom_Control_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_Control_TypeChanging(value);
					this.SendPropertyChanging();
					this._ID_Control_Type = value;
					this.SendPropertyChanged("ID_Control_Type");
					this.OnID_Control_TypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionString", DbType="NVarChar(MAX)")]
		public string ConnectionString
		{
			get
			{
				return this._ConnectionString;
			}
			set
			{
				if ((this._ConnectionString != value))
				{
					this.OnConnectionStringChanging(value);
					this.SendPropertyChanging();
					this._ConnectionString = value;
					this.SendPropertyChanged("ConnectionString");
					this.OnConnectionStringChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Command", DbType="NVarChar(MAX)")]
		public string Command
		{
			get
			{
				return this._Command;
			}
			set
			{
				if ((this._Command != value))
				{
					this.OnCommandChanging(value);
					this.SendPropertyChanging();
					this._Command = value;
					this.SendPropertyChanged("Command");
					this.OnCommandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_SQL_DataSource", Storage="_Custom_Control_Type", ThisKey="ID_Control_Type", OtherKey="ID", IsForeignKey=true)]
		public Custom_Control_Type Custom_Control_Type
		{
			get
			{
				return this._Custom_Control_Type.Entity;
			}
			set
			{
				Custom_Control_Type previousValue = this._Custom_Control_Type.Entity;
				if (((previousValue != value) 
							|| (this._Custom_Control_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Custom_Control_Type.Entity = null;
						previousValue.WF_Parameter_SQL_DataSource.Remove(this);
					}
					this._Custom_Control_Type.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_SQL_DataSource.Add(this);
						this._ID_Control_Type = value.ID;
					}
					else
					{
						this._ID_Control_Type = default(int);
					}
					this.SendPropertyChanged("Custom_Control_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSource_Type_WF_Parameter_SQL_DataSource", Storage="_DataSource_Type", ThisKey="ID_DataSourceType", OtherKey="ID", IsForeignKey=true)]
		public DataSource_Type DataSource_Type
		{
			get
			{
				return this._DataSource_Type.Entity;
			}
			set
			{
				DataSource_Type previousValue = this._DataSource_Type.Entity;
				if (((previousValue != value) 
							|| (this._DataSource_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DataSource_Type.Entity = null;
						previousValue.WF_Parameter_SQL_DataSource.Remove(this);
					}
					this._DataSource_Type.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_SQL_DataSource.Add(this);
						this._ID_DataSourceType = value.ID;
					}
					else
					{
						this._ID_DataSourceType = default(int);
					}
					this.SendPropertyChanged("DataSource_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_SQL_DataSource", Storage="_WF_Parameter", ThisKey="ID_WorkflowParameter", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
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
						previousValue.WF_Parameter_SQL_DataSource.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_SQL_DataSource.Add(this);
						this._ID_WorkflowParameter = value.ID;
					}
					else
					{
						this._ID_WorkflowParameter = default(Nullable<int>);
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_SSH")]
	public partial class WF_Parameter_SSH : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _ID_WF_Parameter;
		
		private int _ID_DataSourceType;
		
		private string _Host;
		
		private string _Username;
		
		private string _Password;
		
		private string _Script;
		
		private int _ID_Control_Type;
		
		private string _Passphrase;
		
		private string _Certificate;
		
		private System.Nullable<int> _Port;
		
		private string _UserCert;
		
		private string _Machine;
		
		private EntityRef<Custom_Control_Type> _Custom_Control_Type;
		
		private EntityRef<DataSource_Type> _DataSource_Type;
		
		private EntityRef<WF_Parameter> _WF_Parameter;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_WF_ParameterChanging(System.Nullable<int> value);
    partial void OnID_WF_ParameterChanged();
    partial void OnID_DataSourceTypeChanging(int value);
    partial void OnID_DataSourceTypeChanged();
    partial void OnHostChanging(string value);
    partial void OnHostChanged();
    partial void OnUsernameChanging(string value);
    partial void OnUsernameChanged();
    partial void OnPasswordChanging(string value);
    partial void OnPasswordChanged();
    partial void OnScriptChanging(string value);
    partial void OnScriptChanged();
    partial void OnID_Control_TypeChanging(int value);
    partial void OnID_Control_TypeChanged();
    partial void OnPassphraseChanging(string value);
    partial void OnPassphraseChanged();
    partial void OnCertificateChanging(string value);
    partial void OnCertificateChanged();
    partial void OnPortChanging(System.Nullable<int> value);
    partial void OnPortChanged();
    partial void OnUserCertChanging(string value);
    partial void OnUserCertChanged();
    partial void OnMachineChanging(string value);
    partial void OnMachineChanged();
    #endregion
		
		public WF_Parameter_SSH()
		{
			this._Custom_Control_Type = default(EntityRef<Custom_Control_Type>);
			this._DataSource_Type = default(EntityRef<DataSource_Type>);
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Parameter", DbType="Int")]
		public System.Nullable<int> ID_WF_Parameter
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
					this.OnID_WF_ParameterChanging(value);
					this.SendPropertyChanging();
					this._ID_WF_Parameter = value;
					this.SendPropertyChanged("ID_WF_Parameter");
					this.OnID_WF_ParameterChanged();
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
					if (this._DataSource_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_DataSourceTypeChanging(value);
					this.SendPropertyChanging();
					this._ID_DataSourceType = value;
					this.SendPropertyChanged("ID_DataSourceType");
					this.OnID_DataSourceTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Host", DbType="NVarChar(MAX)")]
		public string Host
		{
			get
			{
				return this._Host;
			}
			set
			{
				if ((this._Host != value))
				{
					this.OnHostChanging(value);
					this.SendPropertyChanging();
					this._Host = value;
					this.SendPropertyChanged("Host");
					this.OnHostChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Username", DbType="NVarChar(50)")]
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
					this.OnUsernameChanging(value);
					this.SendPropertyChanging();
					this._Username = value;
					this.SendPropertyChanged("Username");
					this.OnUsernameChanged();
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
					this.OnPasswordChanging(value);
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
					this.OnPasswordChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Script", DbType="NVarChar(MAX)")]
		public string Script
		{
			get
			{
				return this._Script;
			}
			set
			{
				if ((this._Script != value))
				{
					this.OnScriptChanging(value);
					this.SendPropertyChanging();
					this._Script = value;
					this.SendPropertyChanged("Script");
					this.OnScriptChanged();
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
					if (this._Custom_Control_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_Control_TypeChanging(value);
					this.SendPropertyChanging();
					this._ID_Control_Type = value;
					this.SendPropertyChanged("ID_Control_Type");
					this.OnID_Control_TypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Passphrase", DbType="NVarChar(MAX)")]
		public string Passphrase
		{
			get
			{
				return this._Passphrase;
			}
			set
			{
				if ((this._Passphrase != value))
				{
					this.OnPassphraseChanging(value);
					this.SendPropertyChanging();
					this._Passphrase = value;
					this.SendPropertyChanged("Passphrase");
					this.OnPassphraseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Certificate", DbType="NVarChar(MAX)")]
		public string Certificate
		{
			get
			{
				return this._Certificate;
			}
			set
			{
				if ((this._Certificate != value))
				{
					this.OnCertificateChanging(value);
					this.SendPropertyChanging();
					this._Certificate = value;
					this.SendPropertyChanged("Certificate");
					this.OnCertificateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Port", DbType="Int")]
		public System.Nullable<int> Port
		{
			get
			{
				return this._Port;
			}
			set
			{
				if ((this._Port != value))
				{
					this.OnPortChanging(value);
					this.SendPropertyChanging();
					this._Port = value;
					this.SendPropertyChanged("Port");
					this.OnPortChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCert", DbType="NVarChar(50)")]
		public string UserCert
		{
			get
			{
				return this._UserCert;
			}
			set
			{
				if ((this._UserCert != value))
				{
					this.OnUserCertChanging(value);
					this.SendPropertyChanging();
					this._UserCert = value;
					this.SendPropertyChanged("UserCert");
					this.OnUserCertChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Machine", DbType="NVarChar(50)")]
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
					this.OnMachineChanging(value);
					this.SendPropertyChanging();
					this._Machine = value;
					this.SendPropertyChanged("Machine");
					this.OnMachineChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_SSH", Storage="_Custom_Control_Type", ThisKey="ID_Control_Type", OtherKey="ID", IsForeignKey=true)]
		public Custom_Control_Type Custom_Control_Type
		{
			get
			{
				return this._Custom_Control_Type.Entity;
			}
			set
			{
				Custom_Control_Type previousValue = this._Custom_Control_Type.Entity;
				if (((previousValue != value) 
							|| (this._Custom_Control_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Custom_Control_Type.Entity = null;
						previousValue.WF_Parameter_SSH.Remove(this);
					}
					this._Custom_Control_Type.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_SSH.Add(this);
						this._ID_Control_Type = value.ID;
					}
					else
					{
						this._ID_Control_Type = default(int);
					}
					this.SendPropertyChanged("Custom_Control_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSource_Type_WF_Parameter_SSH", Storage="_DataSource_Type", ThisKey="ID_DataSourceType", OtherKey="ID", IsForeignKey=true)]
		public DataSource_Type DataSource_Type
		{
			get
			{
				return this._DataSource_Type.Entity;
			}
			set
			{
				DataSource_Type previousValue = this._DataSource_Type.Entity;
				if (((previousValue != value) 
							|| (this._DataSource_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DataSource_Type.Entity = null;
						previousValue.WF_Parameter_SSH.Remove(this);
					}
					this._DataSource_Type.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_SSH.Add(this);
						this._ID_DataSourceType = value.ID;
					}
					else
					{
						this._ID_DataSourceType = default(int);
					}
					this.SendPropertyChanged("DataSource_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_SSH", Storage="_WF_Parameter", ThisKey="ID_WF_Parameter", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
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
						previousValue.WF_Parameter_SSH.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_SSH.Add(this);
						this._ID_WF_Parameter = value.ID;
					}
					else
					{
						this._ID_WF_Parameter = default(Nullable<int>);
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_TestValue")]
	public partial class WF_Parameter_TestValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_WF;
		
		private int _ID_Dependency;
		
		private string _TestValue;
		
		private EntityRef<WF_Parameter> _WF_Parameter;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_WFChanging(int value);
    partial void OnID_WFChanged();
    partial void OnID_DependencyChanging(int value);
    partial void OnID_DependencyChanged();
    partial void OnTestValueChanging(string value);
    partial void OnTestValueChanged();
    #endregion
		
		public WF_Parameter_TestValue()
		{
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF", DbType="Int NOT NULL")]
		public int ID_WF
		{
			get
			{
				return this._ID_WF;
			}
			set
			{
				if ((this._ID_WF != value))
				{
					this.OnID_WFChanging(value);
					this.SendPropertyChanging();
					this._ID_WF = value;
					this.SendPropertyChanged("ID_WF");
					this.OnID_WFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Dependency", DbType="Int NOT NULL")]
		public int ID_Dependency
		{
			get
			{
				return this._ID_Dependency;
			}
			set
			{
				if ((this._ID_Dependency != value))
				{
					if (this._WF_Parameter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_DependencyChanging(value);
					this.SendPropertyChanging();
					this._ID_Dependency = value;
					this.SendPropertyChanged("ID_Dependency");
					this.OnID_DependencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TestValue", DbType="NVarChar(MAX)")]
		public string TestValue
		{
			get
			{
				return this._TestValue;
			}
			set
			{
				if ((this._TestValue != value))
				{
					this.OnTestValueChanging(value);
					this.SendPropertyChanging();
					this._TestValue = value;
					this.SendPropertyChanged("TestValue");
					this.OnTestValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_TestValue", Storage="_WF_Parameter", ThisKey="ID_Dependency", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.WF_Parameter_TestValue.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_TestValue.Add(this);
						this._ID_Dependency = value.ID;
					}
					else
					{
						this._ID_Dependency = default(int);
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_Value")]
	public partial class WF_Parameter_Value : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _ID_WF_Parameter;
		
		private string _Display_Value;
		
		private string _Value;
		
		private EntityRef<WF_Parameter> _WF_Parameter;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_WF_ParameterChanging(System.Nullable<int> value);
    partial void OnID_WF_ParameterChanged();
    partial void OnDisplay_ValueChanging(string value);
    partial void OnDisplay_ValueChanged();
    partial void OnValueChanging(string value);
    partial void OnValueChanged();
    #endregion
		
		public WF_Parameter_Value()
		{
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Parameter", DbType="Int")]
		public System.Nullable<int> ID_WF_Parameter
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
					this.OnID_WF_ParameterChanging(value);
					this.SendPropertyChanging();
					this._ID_WF_Parameter = value;
					this.SendPropertyChanged("ID_WF_Parameter");
					this.OnID_WF_ParameterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Display_Value", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Display_Value
		{
			get
			{
				return this._Display_Value;
			}
			set
			{
				if ((this._Display_Value != value))
				{
					this.OnDisplay_ValueChanging(value);
					this.SendPropertyChanging();
					this._Display_Value = value;
					this.SendPropertyChanged("Display_Value");
					this.OnDisplay_ValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.OnValueChanging(value);
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
					this.OnValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_Value", Storage="_WF_Parameter", ThisKey="ID_WF_Parameter", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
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
						previousValue.WF_Parameter_Value.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_Value.Add(this);
						this._ID_WF_Parameter = value.ID;
					}
					else
					{
						this._ID_WF_Parameter = default(Nullable<int>);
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
