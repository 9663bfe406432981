/*
 * Maps a row of dbo.WF_Parameter_Powershell to a LINQ to SQL tracked object. It holds a script
 * plus a server name, user name and password, and links to a control type, a data source type and
 * an optional WF_Parameter. It has the same three associations and key fields as the AD data
 * source entity. Each setter raises PropertyChanging before and PropertyChanged after a real
 * change. Once an association is loaded or assigned, its key can only be changed through the
 * association property, which also moves this row between the parents' WF_Parameter_Powershell
 * collections.
 */
namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_Powershell")]
	public class WF_Parameter_Powershell : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared empty-name instance serves every PropertyChanging call, so listeners cannot
		/// tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _ID_WF_Parameter;
		
		private int _ID_DataSourceType;
		
		private int _ID_Control_Type;
		
		private string _Script;
		
		private string _Servername;
		
		private string _Username;
		
		private string _Password;
		
		/// <summary>
		/// Until one of these references is loaded or assigned, its key field alone decides the
		/// link and the key setter may be used freely.
		/// </summary>
		private EntityRef<Custom_Control_Type> _Custom_Control_Type;
		
		private EntityRef<DataSource_Type> _DataSource_Type;
		
		private EntityRef<WF_Parameter> _WF_Parameter;
		
		/// <summary>
		/// The references start unloaded, so the keys begin at 0, 0 and null.
		/// </summary>
		public WF_Parameter_Powershell()
		{
			this._Custom_Control_Type = default(EntityRef<Custom_Control_Type>);
			this._DataSource_Type = default(EntityRef<DataSource_Type>);
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
		}
		
		/// <summary>
		/// The database identity fills this on insert and AutoSync copies it back; before that it
		/// reads 0.
		/// </summary>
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
					// Refused once the WF_Parameter reference has a value; link through
					// WF_Parameter instead.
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
					// Same rule for the data source type: a loaded or assigned DataSource_Type
					// blocks direct key edits.
					if (this._DataSource_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_DataSourceType = value;
					this.SendPropertyChanged("ID_DataSourceType");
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
					// Same rule for the control type through Custom_Control_Type.
					if (this._Custom_Control_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Control_Type = value;
					this.SendPropertyChanged("ID_Control_Type");
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX); the setter stores whatever it is given, including null or empty
		/// text.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Script = value;
					this.SendPropertyChanged("Script");
				}
			}
		}
		
		/// <summary>
		/// The setter does not check length; the 50-character limit exists only in the column
		/// mapping, so a longer value is not stopped here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Servername", DbType="NVarChar(50)")]
		public string Servername
		{
			get
			{
				return this._Servername;
			}
			set
			{
				if ((this._Servername != value))
				{
					this.SendPropertyChanging();
					this._Servername = value;
					this.SendPropertyChanged("Servername");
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
					this.SendPropertyChanging();
					this._Username = value;
					this.SendPropertyChanged("Username");
				}
			}
		}
		
		/// <summary>
		/// Stored exactly as given with no transformation; unlike Servername and Username, its
		/// column has no length limit.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_Powershell", Storage="_Custom_Control_Type", ThisKey="ID_Control_Type", OtherKey="ID", IsForeignKey=true)]
		public Custom_Control_Type Custom_Control_Type
		{
			get
			{
				return this._Custom_Control_Type.Entity;
			}
			set
			{
				Custom_Control_Type previousValue = this._Custom_Control_Type.Entity;
				// A first assignment passes even when nothing differs. For example, assigning null
				// to an unloaded reference marks it assigned and writes 0 to ID_Control_Type.
				if (((previousValue != value) 
							|| (this._Custom_Control_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removal from the old parent's collection
						// means a callback into this setter with null sees no change and ends.
						this._Custom_Control_Type.Entity = null;
						previousValue.WF_Parameter_Powershell.Remove(this);
					}
					this._Custom_Control_Type.Entity = value;
					if ((value != null))
					{
						// Added only after Entity holds the new parent, so a callback finds
						// previousValue equal to value and stops.
						value.WF_Parameter_Powershell.Add(this);
						// Writes the field because the ID_Control_Type setter would throw now that
						// the reference is set; the key gets value.ID as it stands, 0 for a parent
						// not yet inserted.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSource_Type_WF_Parameter_Powershell", Storage="_DataSource_Type", ThisKey="ID_DataSourceType", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.WF_Parameter_Powershell.Remove(this);
					}
					this._DataSource_Type.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_Powershell.Add(this);
						this._ID_DataSourceType = value.ID;
					}
					else
					{
						// With no parent, the non-nullable key becomes 0 rather than null.
						this._ID_DataSourceType = default(int);
					}
					this.SendPropertyChanged("DataSource_Type");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule SET NULL records that deleting the parent parameter in the database nulls
		/// this row's key instead of deleting the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_Powershell", Storage="_WF_Parameter", ThisKey="ID_WF_Parameter", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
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
						previousValue.WF_Parameter_Powershell.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_Powershell.Add(this);
						this._ID_WF_Parameter = value.ID;
					}
					else
					{
						// Clearing the parameter gives a null key, unlike the two required
						// associations, which fall back to 0.
						this._ID_WF_Parameter = default(Nullable<int>);
					}
					this.SendPropertyChanged("WF_Parameter");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field write so a tracker can capture old values; skipped when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments on each call naming the changed property.
		/// </summary>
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
