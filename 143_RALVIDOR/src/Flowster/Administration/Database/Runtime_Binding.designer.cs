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
	/// Table dbo.Runtime_Binding, mapped like the designer-generated entities beside it: columns as in the tenant
	/// schema (017 FsTenantInit), associations as the entities that link to it name them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Runtime_Binding")]
	public partial class Runtime_Binding : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Domain;
		
		private string _Endpoint;
		
		private int _ID_Runtime_Group;
		
		private int _ID_Runtime_Type;
		
		private DateTime? _LastCheck;
		
		private double? _LastScore;
		
		private string _Password;
		
		private string _UserName;
		
		private EntityRef<Runtime_Group> _Runtime_Group;
		
		private EntityRef<Runtime_Type> _Runtime_Type;
		
		public Runtime_Binding()
		{
			this._Runtime_Group = default(EntityRef<Runtime_Group>);
			this._Runtime_Type = default(EntityRef<Runtime_Type>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Domain", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Endpoint", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Endpoint
		{
			get
			{
				return this._Endpoint;
			}
			set
			{
				if ((this._Endpoint != value))
				{
					this.SendPropertyChanging();
					this._Endpoint = value;
					this.SendPropertyChanged("Endpoint");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Runtime_Group", DbType="Int NOT NULL")]
		public int ID_Runtime_Group
		{
			get
			{
				return this._ID_Runtime_Group;
			}
			set
			{
				if ((this._ID_Runtime_Group != value))
				{
					if (this._Runtime_Group.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Runtime_Group = value;
					this.SendPropertyChanged("ID_Runtime_Group");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Runtime_Type", DbType="Int NOT NULL")]
		public int ID_Runtime_Type
		{
			get
			{
				return this._ID_Runtime_Type;
			}
			set
			{
				if ((this._ID_Runtime_Type != value))
				{
					if (this._Runtime_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Runtime_Type = value;
					this.SendPropertyChanged("ID_Runtime_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCheck", DbType="DateTime")]
		public DateTime? LastCheck
		{
			get
			{
				return this._LastCheck;
			}
			set
			{
				if ((this._LastCheck != value))
				{
					this.SendPropertyChanging();
					this._LastCheck = value;
					this.SendPropertyChanged("LastCheck");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastScore", DbType="Float")]
		public double? LastScore
		{
			get
			{
				return this._LastScore;
			}
			set
			{
				if ((this._LastScore != value))
				{
					this.SendPropertyChanging();
					this._LastScore = value;
					this.SendPropertyChanged("LastScore");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(MAX)")]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Runtime_Group_Runtime_Binding", Storage="_Runtime_Group", ThisKey="ID_Runtime_Group", OtherKey="ID", IsForeignKey=true)]
		public Runtime_Group Runtime_Group
		{
			get
			{
				return this._Runtime_Group.Entity;
			}
			set
			{
				Runtime_Group previousValue = this._Runtime_Group.Entity;
				if (((previousValue != value) 
							|| (this._Runtime_Group.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Runtime_Group.Entity = null;
						previousValue.Runtime_Binding.Remove(this);
					}
					this._Runtime_Group.Entity = value;
					if ((value != null))
					{
						value.Runtime_Binding.Add(this);
						this._ID_Runtime_Group = value.ID;
					}
					else
					{
						this._ID_Runtime_Group = default(int);
					}
					this.SendPropertyChanged("Runtime_Group");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Runtime_Type_Runtime_Binding", Storage="_Runtime_Type", ThisKey="ID_Runtime_Type", OtherKey="ID", IsForeignKey=true)]
		public Runtime_Type Runtime_Type
		{
			get
			{
				return this._Runtime_Type.Entity;
			}
			set
			{
				Runtime_Type previousValue = this._Runtime_Type.Entity;
				if (((previousValue != value) 
							|| (this._Runtime_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Runtime_Type.Entity = null;
						previousValue.Runtime_Binding.Remove(this);
					}
					this._Runtime_Type.Entity = value;
					if ((value != null))
					{
						value.Runtime_Binding.Add(this);
						this._ID_Runtime_Type = value.ID;
					}
					else
					{
						this._ID_Runtime_Type = default(int);
					}
					this.SendPropertyChanged("Runtime_Type");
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
