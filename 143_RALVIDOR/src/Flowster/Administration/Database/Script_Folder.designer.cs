namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Script_Folder")]
	public class Script_Folder : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		private string _Description;
		
		private string _ParentID;
		
		private EntitySet<Script> _Script;
		
		private EntitySet<Script_Folder_Group_Mapping> _Script_Folder_Group_Mapping;
		
		private EntitySet<Script_Version> _Script_Version;
		
		public Script_Folder()
		{
			this._Script = new EntitySet<Script>(new Action<Script>(this.attach_Script), new Action<Script>(this.detach_Script));
			this._Script_Folder_Group_Mapping = new EntitySet<Script_Folder_Group_Mapping>(new Action<Script_Folder_Group_Mapping>(this.attach_Script_Folder_Group_Mapping), new Action<Script_Folder_Group_Mapping>(this.detach_Script_Folder_Group_Mapping));
			this._Script_Version = new EntitySet<Script_Version>(new Action<Script_Version>(this.attach_Script_Version), new Action<Script_Version>(this.detach_Script_Version));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="NVarChar(MAX)")]
		public string ParentID
		{
			get
			{
				return this._ParentID;
			}
			set
			{
				if ((this._ParentID != value))
				{
					this.SendPropertyChanging();
					this._ParentID = value;
					this.SendPropertyChanged("ParentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Folder_Script", Storage="_Script", ThisKey="ID", OtherKey="FolderID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Folder_Script_Folder_Group_Mapping", Storage="_Script_Folder_Group_Mapping", ThisKey="ID", OtherKey="Id_Folder")]
		public EntitySet<Script_Folder_Group_Mapping> Script_Folder_Group_Mapping
		{
			get
			{
				return this._Script_Folder_Group_Mapping;
			}
			set
			{
				this._Script_Folder_Group_Mapping.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Folder_Script_Version", Storage="_Script_Version", ThisKey="ID", OtherKey="ID_FolderScript")]
		public EntitySet<Script_Version> Script_Version
		{
			get
			{
				return this._Script_Version;
			}
			set
			{
				this._Script_Version.Assign(value);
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
			entity.Script_Folder = this;
		}
		
		private void detach_Script(Script entity)
		{
			this.SendPropertyChanging();
			entity.Script_Folder = null;
        }

        private void attach_Script_Folder_Group_Mapping(Script_Folder_Group_Mapping entity)
        {
            this.SendPropertyChanging();
            entity.Script_Folder = this;
        }

        private void detach_Script_Folder_Group_Mapping(Script_Folder_Group_Mapping entity)
        {
            this.SendPropertyChanging();
            entity.Script_Folder = null;
        }

        private void attach_Script_Version(Script_Version entity)
        {
            this.SendPropertyChanging();
            entity.Script_Folder = this;
        }

        private void detach_Script_Version(Script_Version entity)
        {
            this.SendPropertyChanging();
            entity.Script_Folder = null;
        }
    }
}
