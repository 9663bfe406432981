namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Script_Version")]
	public class Script_Version : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		private string _Description;
		
		private int _ID_FolderScript;
		
		private EntitySet<Script> _Script;
		
		private EntityRef<Script_Folder> _Script_Folder;
		
		public Script_Version()
		{
			this._Script = new EntitySet<Script>(new Action<Script>(this.attach_Script), new Action<Script>(this.detach_Script));
			this._Script_Folder = default(EntityRef<Script_Folder>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FolderScript", DbType="Int NOT NULL")]
		public int ID_FolderScript
		{
			get
			{
				return this._ID_FolderScript;
			}
			set
			{
				if ((this._ID_FolderScript != value))
				{
					if (this._Script_Folder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_FolderScript = value;
					this.SendPropertyChanged("ID_FolderScript");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Version_Script", Storage="_Script", ThisKey="ID", OtherKey="VersionID")]
		public EntitySet<Script> Script
		{
			get
			{
				return this._Script;
			}
			set
			{
				this._Script.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Folder_Script_Version", Storage="_Script_Folder", ThisKey="ID_FolderScript", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Script_Version.Remove(this);
					}
					this._Script_Folder.Entity = value;
					if ((value != null))
					{
						value.Script_Version.Add(this);
						this._ID_FolderScript = value.ID;
					}
					else
					{
						this._ID_FolderScript = default(int);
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
		
		private void attach_Script(Script entity)
		{
			this.SendPropertyChanging();
			entity.Script_Version = this;
		}
		
		private void detach_Script(Script entity)
		{
			this.SendPropertyChanging();
			entity.Script_Version = null;
		}
	}
}
