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
	/// Table dbo.Approval_Mapping, mapped like the designer-generated entities beside it: columns as in the tenant
	/// schema (017 FsTenantInit), associations as the entities that link to it name them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Approval_Mapping")]
	public partial class Approval_Mapping : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID_WF_Timestamp_Action;
		
		private int _DaysValid;
		
		private int _ID;
		
		private int _ID_WF_Timestamp_Approval;
		
		private EntityRef<WF_Timestamp> _WF_Timestamp1;
		
		private EntityRef<WF_Timestamp> _WF_Timestamp;
		
		public Approval_Mapping()
		{
			this._WF_Timestamp1 = default(EntityRef<WF_Timestamp>);
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Timestamp_Action", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ID_WF_Timestamp_Action
		{
			get
			{
				return this._ID_WF_Timestamp_Action;
			}
			set
			{
				if ((this._ID_WF_Timestamp_Action != value))
				{
					if (this._WF_Timestamp.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_WF_Timestamp_Action = value;
					this.SendPropertyChanged("ID_WF_Timestamp_Action");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysValid", DbType="Int NOT NULL")]
		public int DaysValid
		{
			get
			{
				return this._DaysValid;
			}
			set
			{
				if ((this._DaysValid != value))
				{
					this.SendPropertyChanging();
					this._DaysValid = value;
					this.SendPropertyChanged("DaysValid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Timestamp_Approval", DbType="Int NOT NULL")]
		public int ID_WF_Timestamp_Approval
		{
			get
			{
				return this._ID_WF_Timestamp_Approval;
			}
			set
			{
				if ((this._ID_WF_Timestamp_Approval != value))
				{
					if (this._WF_Timestamp1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_WF_Timestamp_Approval = value;
					this.SendPropertyChanged("ID_WF_Timestamp_Approval");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Approval_Mapping1", Storage="_WF_Timestamp1", ThisKey="ID_WF_Timestamp_Approval", OtherKey="ID", IsForeignKey=true)]
		public WF_Timestamp WF_Timestamp1
		{
			get
			{
				return this._WF_Timestamp1.Entity;
			}
			set
			{
				WF_Timestamp previousValue = this._WF_Timestamp1.Entity;
				if (((previousValue != value) 
							|| (this._WF_Timestamp1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Timestamp1.Entity = null;
						previousValue.Approval_Mapping1.Remove(this);
					}
					this._WF_Timestamp1.Entity = value;
					if ((value != null))
					{
						value.Approval_Mapping1.Add(this);
						this._ID_WF_Timestamp_Approval = value.ID;
					}
					else
					{
						this._ID_WF_Timestamp_Approval = default(int);
					}
					this.SendPropertyChanged("WF_Timestamp1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Approval_Mapping", Storage="_WF_Timestamp", ThisKey="ID_WF_Timestamp_Action", OtherKey="ID", IsForeignKey=true)]
		public WF_Timestamp WF_Timestamp
		{
			get
			{
				return this._WF_Timestamp.Entity;
			}
			set
			{
				WF_Timestamp previousValue = this._WF_Timestamp.Entity;
				if (((previousValue != value) 
							|| (this._WF_Timestamp.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Timestamp.Entity = null;
						previousValue.Approval_Mapping = null;
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						value.Approval_Mapping = this;
						this._ID_WF_Timestamp_Action = value.ID;
					}
					else
					{
						this._ID_WF_Timestamp_Action = default(int);
					}
					this.SendPropertyChanged("WF_Timestamp");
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
