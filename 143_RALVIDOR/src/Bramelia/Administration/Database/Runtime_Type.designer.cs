#pragma warning disable 1591

namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Runtime_Type")]
	public class Runtime_Type : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;

		private EntitySet<Runtime_Binding> _Runtime_Binding;

		public Runtime_Type()
		{
			this._Runtime_Binding = new EntitySet<Runtime_Binding>(new Action<Runtime_Binding>(this.attach_Runtime_Binding), new Action<Runtime_Binding>(this.detach_Runtime_Binding));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Runtime_Type_Runtime_Binding", Storage="_Runtime_Binding", ThisKey="ID", OtherKey="ID_Runtime_Type")]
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
			entity.Runtime_Type = this;
		}
		
		private void detach_Runtime_Binding(Runtime_Binding entity)
		{
			this.SendPropertyChanging();
			entity.Runtime_Type = null;
		}
	}
}
#pragma warning restore 1591
