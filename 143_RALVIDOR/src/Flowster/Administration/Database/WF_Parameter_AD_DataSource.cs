/*
 * Maps one row of dbo.WF_Parameter_AD_DataSource to an object a LINQ to SQL DataContext can track.
 * Its columns hold Active Directory lookup settings: object type, LDAP path, filter, display
 * attribute and a default flag. Three foreign keys link the row to a control type, a data source
 * type and an optional WF_Parameter. Every setter raises PropertyChanging before a real change and
 * PropertyChanged after it. Each key property shares its field with an association property, so
 * once an association is loaded or assigned, that key can only be changed through the association.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_AD_DataSource")]
	public class WF_Parameter_AD_DataSource : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// call, so listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _ID;
		private System.Nullable<int> _ID_WF_Parameter;
		private int _ID_DataSourceType;
		private int _ID_Control_Type;
		private string _ADObjectType;
		private string _LDAP;
		private string _Filter;
		private string _LDAP_DisplayName;
		private System.Nullable<bool> _IsDefault;
		/// <summary>
		/// References to parent rows; until one is loaded or set, HasLoadedOrAssignedValue stays
		/// false and the matching key field alone decides the link.
		/// </summary>
		private EntityRef<Custom_Control_Type> _Custom_Control_Type;
		private EntityRef<DataSource_Type> _DataSource_Type;
		private EntityRef<WF_Parameter> _WF_Parameter;
		/// <summary>
		/// All three references start unloaded, so a new object begins with its keys at their
		/// defaults: 0, 0 and null.
		/// </summary>
		public WF_Parameter_AD_DataSource()
		{
			this._Custom_Control_Type = default(EntityRef<Custom_Control_Type>);
			this._DataSource_Type = default(EntityRef<DataSource_Type>);
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
		}
		/// <summary>
		/// The database assigns this identity on insert and AutoSync.OnInsert copies it back, so an
		/// object not yet submitted reports 0.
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
                // Equal values skip both events, so assigning the current value marks nothing as
                // changed.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

		/// <summary>
		/// Nullable because the row may exist without a WF_Parameter; clearing the WF_Parameter
		/// association sets this to null.
		/// </summary>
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
					// Once the WF_Parameter reference is loaded or assigned, a direct key change
					// would contradict it, so it is refused; set WF_Parameter instead.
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
		/// The NVarChar(MAX) columns are nullable and the setters do no checks, so null and empty
		/// strings both pass through to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADObjectType", DbType="NVarChar(MAX)")]
		public string ADObjectType
		{
			get
			{
				return this._ADObjectType;
			}
			set
			{
				if ((this._ADObjectType != value))
				{
					this.SendPropertyChanging();
					this._ADObjectType = value;
					this.SendPropertyChanged("ADObjectType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LDAP", DbType="NVarChar(MAX)")]
		public string LDAP
		{
			get
			{
				return this._LDAP;
			}
			set
			{
				if ((this._LDAP != value))
				{
					this.SendPropertyChanging();
					this._LDAP = value;
					this.SendPropertyChanged("LDAP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filter", DbType="NVarChar(MAX)")]
		public string Filter
		{
			get
			{
				return this._Filter;
			}
			set
			{
				if ((this._Filter != value))
				{
					this.SendPropertyChanging();
					this._Filter = value;
					this.SendPropertyChanged("Filter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LDAP_DisplayName", DbType="NVarChar(MAX)")]
		public string LDAP_DisplayName
		{
			get
			{
				return this._LDAP_DisplayName;
			}
			set
			{
				if ((this._LDAP_DisplayName != value))
				{
					this.SendPropertyChanging();
					this._LDAP_DisplayName = value;
					this.SendPropertyChanged("LDAP_DisplayName");
				}
			}
		}
		
		/// <summary>
		/// Three-valued: null means unset, which is distinct from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDefault", DbType="Bit")]
		public System.Nullable<bool> IsDefault
		{
			get
			{
				return this._IsDefault;
			}
			set
			{
				if ((this._IsDefault != value))
				{
					this.SendPropertyChanging();
					this._IsDefault = value;
					this.SendPropertyChanged("IsDefault");
				}
			}
		}
		
		/// <summary>
		/// Links ID_Control_Type to Custom_Control_Type.ID; the key column is NOT NULL, so the link
		/// is required in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_AD_DataSource", Storage="_Custom_Control_Type", ThisKey="ID_Control_Type", OtherKey="ID", IsForeignKey=true)]
		public Custom_Control_Type Custom_Control_Type
		{
			get
			{
				return this._Custom_Control_Type.Entity;
			}
			set
			{
				Custom_Control_Type previousValue = this._Custom_Control_Type.Entity;
				// The second test lets a first assignment through even when nothing differs. For
				// example, assigning null to an unloaded reference still marks it assigned and
				// writes 0 to the key.
				if (((previousValue != value) 
							|| (this._Custom_Control_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. If that removal calls back into this setter with
						// null, it sees no change and stops.
						this._Custom_Control_Type.Entity = null;
						previousValue.WF_Parameter_AD_DataSource.Remove(this);
					}
					this._Custom_Control_Type.Entity = value;
					if ((value != null))
					{
						// Added only after Entity holds the new parent, so a callback into this
						// setter finds previousValue equal to value and does nothing.
						value.WF_Parameter_AD_DataSource.Add(this);
						// Writes the field rather than the ID_Control_Type property, which would
						// throw now that the reference has a value. The key gets whatever value.ID
						// holds at this moment, e.g. 0 for a parent not yet inserted.
						this._ID_Control_Type = value.ID;
					}
					else
					{
						// With no parent, the non-nullable key falls back to 0 rather than null.
						this._ID_Control_Type = default(int);
					}
					this.SendPropertyChanged("Custom_Control_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSource_Type_WF_Parameter_AD_DataSource", Storage="_DataSource_Type", ThisKey="ID_DataSourceType", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.WF_Parameter_AD_DataSource.Remove(this);
					}
					this._DataSource_Type.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_AD_DataSource.Add(this);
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
		
		/// <summary>
		/// DeleteRule SET NULL records that deleting the parent parameter in the database leaves
		/// this row with a null ID_WF_Parameter, matching the nullable key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_AD_DataSource", Storage="_WF_Parameter", ThisKey="ID_WF_Parameter", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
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
						previousValue.WF_Parameter_AD_DataSource.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_AD_DataSource.Add(this);
						this._ID_WF_Parameter = value.ID;
					}
					else
					{
						// Clearing this parent gives a null key, unlike the two required
						// associations, which write 0.
						this._ID_WF_Parameter = default(Nullable<int>);
					}
					this.SendPropertyChanged("WF_Parameter");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field write so a tracker can capture the old values; nothing happens
		/// when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments on each call carrying the property name, unlike the shared empty
		/// arguments used for PropertyChanging.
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
