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
	/// Table dbo.Custom_Control_Type, mapped like the designer-generated entities beside it: columns as in the tenant
	/// schema (017 FsTenantInit), associations as the entities that link to it name them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Custom_Control_Type")]
	public partial class Custom_Control_Type : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		private EntitySet<WF_Parameter_AD_DataSource> _WF_Parameter_AD_DataSource;
		
		private EntitySet<WF_Parameter_Powershell> _WF_Parameter_Powershell;
		
		private EntitySet<WF_Parameter_SQL_DataSource> _WF_Parameter_SQL_DataSource;
		
		private EntitySet<WF_Parameter_SSH> _WF_Parameter_SSH;
		
		public Custom_Control_Type()
		{
			this._WF_Parameter_AD_DataSource = new EntitySet<WF_Parameter_AD_DataSource>(new Action<WF_Parameter_AD_DataSource>(this.attach_WF_Parameter_AD_DataSource), new Action<WF_Parameter_AD_DataSource>(this.detach_WF_Parameter_AD_DataSource));
			this._WF_Parameter_Powershell = new EntitySet<WF_Parameter_Powershell>(new Action<WF_Parameter_Powershell>(this.attach_WF_Parameter_Powershell), new Action<WF_Parameter_Powershell>(this.detach_WF_Parameter_Powershell));
			this._WF_Parameter_SQL_DataSource = new EntitySet<WF_Parameter_SQL_DataSource>(new Action<WF_Parameter_SQL_DataSource>(this.attach_WF_Parameter_SQL_DataSource), new Action<WF_Parameter_SQL_DataSource>(this.detach_WF_Parameter_SQL_DataSource));
			this._WF_Parameter_SSH = new EntitySet<WF_Parameter_SSH>(new Action<WF_Parameter_SSH>(this.attach_WF_Parameter_SSH), new Action<WF_Parameter_SSH>(this.detach_WF_Parameter_SSH));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_AD_DataSource", Storage="_WF_Parameter_AD_DataSource", ThisKey="ID", OtherKey="ID_Control_Type")]
		public EntitySet<WF_Parameter_AD_DataSource> WF_Parameter_AD_DataSource
		{
			get
			{
				return this._WF_Parameter_AD_DataSource;
			}
			set
			{
				this._WF_Parameter_AD_DataSource.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_Powershell", Storage="_WF_Parameter_Powershell", ThisKey="ID", OtherKey="ID_Control_Type")]
		public EntitySet<WF_Parameter_Powershell> WF_Parameter_Powershell
		{
			get
			{
				return this._WF_Parameter_Powershell;
			}
			set
			{
				this._WF_Parameter_Powershell.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_SQL_DataSource", Storage="_WF_Parameter_SQL_DataSource", ThisKey="ID", OtherKey="ID_Control_Type")]
		public EntitySet<WF_Parameter_SQL_DataSource> WF_Parameter_SQL_DataSource
		{
			get
			{
				return this._WF_Parameter_SQL_DataSource;
			}
			set
			{
				this._WF_Parameter_SQL_DataSource.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Custom_Control_Type_WF_Parameter_SSH", Storage="_WF_Parameter_SSH", ThisKey="ID", OtherKey="ID_Control_Type")]
		public EntitySet<WF_Parameter_SSH> WF_Parameter_SSH
		{
			get
			{
				return this._WF_Parameter_SSH;
			}
			set
			{
				this._WF_Parameter_SSH.Assign(value);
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
		
		private void attach_WF_Parameter_AD_DataSource(WF_Parameter_AD_DataSource entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = this;
		}
		
		private void detach_WF_Parameter_AD_DataSource(WF_Parameter_AD_DataSource entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = null;
		}
		
		private void attach_WF_Parameter_Powershell(WF_Parameter_Powershell entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = this;
		}
		
		private void detach_WF_Parameter_Powershell(WF_Parameter_Powershell entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = null;
		}
		
		private void attach_WF_Parameter_SQL_DataSource(WF_Parameter_SQL_DataSource entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = this;
		}
		
		private void detach_WF_Parameter_SQL_DataSource(WF_Parameter_SQL_DataSource entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = null;
		}
		
		private void attach_WF_Parameter_SSH(WF_Parameter_SSH entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = this;
		}
		
		private void detach_WF_Parameter_SSH(WF_Parameter_SSH entity)
		{
			this.SendPropertyChanging();
			entity.Custom_Control_Type = null;
		}
	}
}
#pragma warning restore 1591
