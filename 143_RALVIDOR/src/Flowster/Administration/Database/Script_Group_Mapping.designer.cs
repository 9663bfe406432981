namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Script_Group_Mapping")]
	public class Script_Group_Mapping : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Id_Script;
		
		private int _Id_GR;
		
		private EntityRef<Group> _Group;
		
		private EntityRef<Script> _Script;
		
		public Script_Group_Mapping()
		{
			this._Group = default(EntityRef<Group>);
			this._Script = default(EntityRef<Script>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id_Script", DbType="Int NOT NULL")]
		public int Id_Script
		{
			get
			{
				return this._Id_Script;
			}
			set
			{
				if ((this._Id_Script != value))
				{
					if (this._Script.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Id_Script = value;
					this.SendPropertyChanged("Id_Script");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id_GR", DbType="Int NOT NULL")]
		public int Id_GR
		{
			get
			{
				return this._Id_GR;
			}
			set
			{
				if ((this._Id_GR != value))
				{
					if (this._Group.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Id_GR = value;
					this.SendPropertyChanged("Id_GR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Script_Group_Mapping", Storage="_Group", ThisKey="Id_GR", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Script_Group_Mapping.Remove(this);
					}
					this._Group.Entity = value;
					if ((value != null))
					{
						value.Script_Group_Mapping.Add(this);
						this._Id_GR = value.ID;
					}
					else
					{
						this._Id_GR = default(int);
					}
					this.SendPropertyChanged("Group");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Script_Group_Mapping", Storage="_Script", ThisKey="Id_Script", OtherKey="ID", IsForeignKey=true)]
		public Script Script
		{
			get
			{
				return this._Script.Entity;
			}
			set
			{
				Script previousValue = this._Script.Entity;
				if (((previousValue != value) 
							|| (this._Script.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Script.Entity = null;
						previousValue.Script_Group_Mapping.Remove(this);
					}
					this._Script.Entity = value;
					if ((value != null))
					{
						value.Script_Group_Mapping.Add(this);
						this._Id_Script = value.ID;
					}
					else
					{
						this._Id_Script = default(int);
					}
					this.SendPropertyChanged("Script");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
				this.PropertyChanging(this, emptyChangingEventArgs);
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
