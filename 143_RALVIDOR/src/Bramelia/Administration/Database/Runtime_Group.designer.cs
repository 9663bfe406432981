#pragma warning disable 1591

namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Runtime_Group")]
	public class Runtime_Group : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _GroupName;
		
		private System.Nullable<bool> _Type;

		private EntitySet<Runtime_Binding> _Runtime_Binding;

		private EntitySet<Runtime_Group_Security_Group_Mapping> _Runtime_Group_Security_Group_Mapping;

		public Runtime_Group()
		{
			this._Runtime_Binding = new EntitySet<Runtime_Binding>(new Action<Runtime_Binding>(this.attach_Runtime_Binding), new Action<Runtime_Binding>(this.detach_Runtime_Binding));
			this._Runtime_Group_Security_Group_Mapping = new EntitySet<Runtime_Group_Security_Group_Mapping>(new Action<Runtime_Group_Security_Group_Mapping>(this.attach_Runtime_Group_Security_Group_Mapping), new Action<Runtime_Group_Security_Group_Mapping>(this.detach_Runtime_Group_Security_Group_Mapping));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupName", DbType="NVarChar(MAX)")]
		public string GroupName
		{
			get
			{
				return this._GroupName;
			}
			set
			{
				if ((this._GroupName != value))
				{
					this.SendPropertyChanging();
					this._GroupName = value;
					this.SendPropertyChanged("GroupName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Bit")]
		public System.Nullable<bool> Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Runtime_Group_Runtime_Binding", Storage="_Runtime_Binding", ThisKey="ID", OtherKey="ID_Runtime_Group")]
		public EntitySet<Runtime_Binding> Runtime_Binding
		{
			get
			{
				return this._Runtime_Binding;
			}
			set
			{
				this._Runtime_Binding.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Runtime_Group_Runtime_Group_Security_Group_Mapping", Storage="_Runtime_Group_Security_Group_Mapping", ThisKey="ID", OtherKey="ID_RuntimeGroup")]
		public EntitySet<Runtime_Group_Security_Group_Mapping> Runtime_Group_Security_Group_Mapping
		{
			get
			{
				return this._Runtime_Group_Security_Group_Mapping;
			}
			set
			{
				this._Runtime_Group_Security_Group_Mapping.Assign(value);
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
		
		private void attach_Runtime_Binding(Runtime_Binding entity)
		{
			this.SendPropertyChanging();
			entity.Runtime_Group = this;
		}
		
		private void detach_Runtime_Binding(Runtime_Binding entity)
		{
			this.SendPropertyChanging();
			entity.Runtime_Group = null;
		}
		
		private void attach_Runtime_Group_Security_Group_Mapping(Runtime_Group_Security_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Runtime_Group = this;
		}
		
		private void detach_Runtime_Group_Security_Group_Mapping(Runtime_Group_Security_Group_Mapping entity)
		{
			this.SendPropertyChanging();
			entity.Runtime_Group = null;
		}
	}
}
#pragma warning restore 1591
