#pragma warning disable 1591

namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Runtime_Group_Security_Group_Mapping")]
	public class Runtime_Group_Security_Group_Mapping : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_SecurityGroup;
		
		private int _ID_RuntimeGroup;
		
		private EntityRef<Group> _Group;

		private EntityRef<Runtime_Group> _Runtime_Group;

		public Runtime_Group_Security_Group_Mapping()
		{
			this._Group = default(EntityRef<Group>);
			this._Runtime_Group = default(EntityRef<Runtime_Group>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_SecurityGroup", DbType="Int NOT NULL")]
		public int ID_SecurityGroup
		{
			get
			{
				return this._ID_SecurityGroup;
			}
			set
			{
				if ((this._ID_SecurityGroup != value))
				{
					if (this._Group.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_SecurityGroup = value;
					this.SendPropertyChanged("ID_SecurityGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_RuntimeGroup", DbType="Int NOT NULL")]
		public int ID_RuntimeGroup
		{
			get
			{
				return this._ID_RuntimeGroup;
			}
			set
			{
				if ((this._ID_RuntimeGroup != value))
				{
					if (this._Runtime_Group.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_RuntimeGroup = value;
					this.SendPropertyChanged("ID_RuntimeGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Runtime_Group_Security_Group_Mapping", Storage="_Group", ThisKey="ID_SecurityGroup", OtherKey="ID", IsForeignKey=true)]
		public Group Group
		{
			get
			{
				return this._Group.Entity;
			}
			set
			{
				Group previousValue = this._Group.Entity;
				if (((previousValue != value) 
							|| (this._Group.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Group.Entity = null;
						previousValue.Runtime_Group_Security_Group_Mapping.Remove(this);
					}
					this._Group.Entity = value;
					if ((value != null))
					{
						value.Runtime_Group_Security_Group_Mapping.Add(this);
						this._ID_SecurityGroup = value.ID;
					}
					else
					{
						this._ID_SecurityGroup = default(int);
					}
					this.SendPropertyChanged("Group");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Runtime_Group_Runtime_Group_Security_Group_Mapping", Storage="_Runtime_Group", ThisKey="ID_RuntimeGroup", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Runtime_Group_Security_Group_Mapping.Remove(this);
					}
					this._Runtime_Group.Entity = value;
					if ((value != null))
					{
						value.Runtime_Group_Security_Group_Mapping.Add(this);
						this._ID_RuntimeGroup = value.ID;
					}
					else
					{
						this._ID_RuntimeGroup = default(int);
					}
					this.SendPropertyChanged("Runtime_Group");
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
