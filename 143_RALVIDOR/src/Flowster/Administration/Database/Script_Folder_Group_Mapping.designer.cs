namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Script_Folder_Group_Mapping")]
	public class Script_Folder_Group_Mapping : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Id_Folder;
		
		private int _Id_GR;
		
		private EntityRef<Group> _Group;
		
		private EntityRef<Script_Folder> _Script_Folder;
		
		public Script_Folder_Group_Mapping()
		{
			this._Group = default(EntityRef<Group>);
			this._Script_Folder = default(EntityRef<Script_Folder>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id_Folder", DbType="Int NOT NULL")]
		public int Id_Folder
		{
			get
			{
				return this._Id_Folder;
			}
			set
			{
				if ((this._Id_Folder != value))
				{
					if (this._Script_Folder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Id_Folder = value;
					this.SendPropertyChanged("Id_Folder");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Script_Folder_Group_Mapping", Storage="_Group", ThisKey="Id_GR", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Script_Folder_Group_Mapping.Remove(this);
					}
					this._Group.Entity = value;
					if ((value != null))
					{
						value.Script_Folder_Group_Mapping.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Folder_Script_Folder_Group_Mapping", Storage="_Script_Folder", ThisKey="Id_Folder", OtherKey="ID", IsForeignKey=true)]
		public Script_Folder Script_Folder
		{
			get
			{
				return this._Script_Folder.Entity;
			}
			set
			{
				Script_Folder previousValue = this._Script_Folder.Entity;
				if (((previousValue != value) 
							|| (this._Script_Folder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Script_Folder.Entity = null;
						previousValue.Script_Folder_Group_Mapping.Remove(this);
					}
					this._Script_Folder.Entity = value;
					if ((value != null))
					{
						value.Script_Folder_Group_Mapping.Add(this);
						this._Id_Folder = value.ID;
					}
					else
					{
						this._Id_Folder = default(int);
					}
					this.SendPropertyChanged("Script_Folder");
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
