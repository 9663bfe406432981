using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace RALVIDOR.Flowster.Administration.Database
{
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Flowster4679")]
	public partial class FlowsterDBMLDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public FlowsterDBMLDataContext() : 
				base(global::RALVIDOR.Flowster.Administration.Database.Properties.Settings.Default.Flowster4679ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public FlowsterDBMLDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public FlowsterDBMLDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public FlowsterDBMLDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public FlowsterDBMLDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<Action_Parameter> Action_Parameter
		{
			get
			{
				return this.GetTable<Action_Parameter>();
			}
		}
		
		public System.Data.Linq.Table<WF_Version> WF_Version
		{
			get
			{
				return this.GetTable<WF_Version>();
			}
		}
		
		public System.Data.Linq.Table<Activity_Approval_Detail> Activity_Approval_Detail
		{
			get
			{
				return this.GetTable<Activity_Approval_Detail>();
			}
		}
		
		public System.Data.Linq.Table<Activity_Approval_Vote> Activity_Approval_Vote
		{
			get
			{
				return this.GetTable<Activity_Approval_Vote>();
			}
		}
		
		public System.Data.Linq.Table<AD_Domains> AD_Domains
		{
			get
			{
				return this.GetTable<AD_Domains>();
			}
		}
		
		public System.Data.Linq.Table<Agent> Agent
		{
			get
			{
				return this.GetTable<Agent>();
			}
		}
		
		public System.Data.Linq.Table<Agent_Setting> Agent_Setting
		{
			get
			{
				return this.GetTable<Agent_Setting>();
			}
		}
		
		public System.Data.Linq.Table<App_Setting> App_Setting
		{
			get
			{
				return this.GetTable<App_Setting>();
			}
		}
		
		public System.Data.Linq.Table<Approval_Detail> Approval_Detail
		{
			get
			{
				return this.GetTable<Approval_Detail>();
			}
		}
		
		public System.Data.Linq.Table<Approval_Mapping> Approval_Mapping
		{
			get
			{
				return this.GetTable<Approval_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Category> Category
		{
			get
			{
				return this.GetTable<Category>();
			}
		}
		
		public System.Data.Linq.Table<Custom_Control_Type> Custom_Control_Type
		{
			get
			{
				return this.GetTable<Custom_Control_Type>();
			}
		}
		
		public System.Data.Linq.Table<DataSource_Type> DataSource_Type
		{
			get
			{
				return this.GetTable<DataSource_Type>();
			}
		}
		
		public System.Data.Linq.Table<Group> Group
		{
			get
			{
				return this.GetTable<Group>();
			}
		}
		
		public System.Data.Linq.Table<Group_Child> Group_Child
		{
			get
			{
				return this.GetTable<Group_Child>();
			}
		}
		
		public System.Data.Linq.Table<Group_Child_Mapping> Group_Child_Mapping
		{
			get
			{
				return this.GetTable<Group_Child_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Group_Child_Type> Group_Child_Type
		{
			get
			{
				return this.GetTable<Group_Child_Type>();
			}
		}
		
		public System.Data.Linq.Table<GV_Folder> GV_Folder
		{
			get
			{
				return this.GetTable<GV_Folder>();
			}
		}
		
		public System.Data.Linq.Table<GV_Folder_Group_Mapping> GV_Folder_Group_Mapping
		{
			get
			{
				return this.GetTable<GV_Folder_Group_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<GV_Group_Mapping> GV_Group_Mapping
		{
			get
			{
				return this.GetTable<GV_Group_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<GV_Variable> GV_Variable
		{
			get
			{
				return this.GetTable<GV_Variable>();
			}
		}
		
		public System.Data.Linq.Table<Log> Log
		{
			get
			{
				return this.GetTable<Log>();
			}
		}
		
		public System.Data.Linq.Table<Permission> Permission
		{
			get
			{
				return this.GetTable<Permission>();
			}
		}
		
		public System.Data.Linq.Table<Permission_Category_Mapping> Permission_Category_Mapping
		{
			get
			{
				return this.GetTable<Permission_Category_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Role> Role
		{
			get
			{
				return this.GetTable<Role>();
			}
		}
		
		public System.Data.Linq.Table<Role_Group> Role_Group
		{
			get
			{
				return this.GetTable<Role_Group>();
			}
		}
		
		public System.Data.Linq.Table<Role_Mapping> Role_Mapping
		{
			get
			{
				return this.GetTable<Role_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Role_User> Role_User
		{
			get
			{
				return this.GetTable<Role_User>();
			}
		}
		
		public System.Data.Linq.Table<Runtime_Binding> Runtime_Binding
		{
			get
			{
				return this.GetTable<Runtime_Binding>();
			}
		}
		
		public System.Data.Linq.Table<Runtime_Group> Runtime_Group
		{
			get
			{
				return this.GetTable<Runtime_Group>();
			}
		}
		
		public System.Data.Linq.Table<Runtime_Group_Security_Group_Mapping> Runtime_Group_Security_Group_Mapping
		{
			get
			{
				return this.GetTable<Runtime_Group_Security_Group_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Runtime_Type> Runtime_Type
		{
			get
			{
				return this.GetTable<Runtime_Type>();
			}
		}
		
		public System.Data.Linq.Table<Scheduler_Daily> Scheduler_Daily
		{
			get
			{
				return this.GetTable<Scheduler_Daily>();
			}
		}
		
		public System.Data.Linq.Table<Scheduler_Hourly> Scheduler_Hourly
		{
			get
			{
				return this.GetTable<Scheduler_Hourly>();
			}
		}
		
		public System.Data.Linq.Table<Scheduler_Minutely> Scheduler_Minutely
		{
			get
			{
				return this.GetTable<Scheduler_Minutely>();
			}
		}
		
		public System.Data.Linq.Table<Scheduler_Monthly> Scheduler_Monthly
		{
			get
			{
				return this.GetTable<Scheduler_Monthly>();
			}
		}
		
		public System.Data.Linq.Table<Scheduler_Weekly> Scheduler_Weekly
		{
			get
			{
				return this.GetTable<Scheduler_Weekly>();
			}
		}
		
		public System.Data.Linq.Table<Scheduler_Yearly> Scheduler_Yearly
		{
			get
			{
				return this.GetTable<Scheduler_Yearly>();
			}
		}
		
		public System.Data.Linq.Table<Script> Script
		{
			get
			{
				return this.GetTable<Script>();
			}
		}
		
		public System.Data.Linq.Table<Script_Folder> Script_Folder
		{
			get
			{
				return this.GetTable<Script_Folder>();
			}
		}
		
		public System.Data.Linq.Table<Script_Folder_Group_Mapping> Script_Folder_Group_Mapping
		{
			get
			{
				return this.GetTable<Script_Folder_Group_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Script_Group_Mapping> Script_Group_Mapping
		{
			get
			{
				return this.GetTable<Script_Group_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Script_Version> Script_Version
		{
			get
			{
				return this.GetTable<Script_Version>();
			}
		}
		
		public System.Data.Linq.Table<Scripts_Timestamps_Mapping> Scripts_Timestamps_Mapping
		{
			get
			{
				return this.GetTable<Scripts_Timestamps_Mapping>();
			}
		}
		
		public System.Data.Linq.Table<Service_Portal> Service_Portal
		{
			get
			{
				return this.GetTable<Service_Portal>();
			}
		}
		
		public System.Data.Linq.Table<Service_Portal_Feature> Service_Portal_Feature
		{
			get
			{
				return this.GetTable<Service_Portal_Feature>();
			}
		}
		
		public System.Data.Linq.Table<Service_Portal_Group> Service_Portal_Group
		{
			get
			{
				return this.GetTable<Service_Portal_Group>();
			}
		}
		
		public System.Data.Linq.Table<Service_Portal_Setting> Service_Portal_Setting
		{
			get
			{
				return this.GetTable<Service_Portal_Setting>();
			}
		}
		
		public System.Data.Linq.Table<Service_Portal_User> Service_Portal_User
		{
			get
			{
				return this.GetTable<Service_Portal_User>();
			}
		}
		
		public System.Data.Linq.Table<Sessions> Sessions
		{
			get
			{
				return this.GetTable<Sessions>();
			}
		}
		
		public System.Data.Linq.Table<Traffic_Log> Traffic_Log
		{
			get
			{
				return this.GetTable<Traffic_Log>();
			}
		}
		
		public System.Data.Linq.Table<Vote> Vote
		{
			get
			{
				return this.GetTable<Vote>();
			}
		}
		
		public System.Data.Linq.Table<Web_Service> Web_Service
		{
			get
			{
				return this.GetTable<Web_Service>();
			}
		}
		
		public System.Data.Linq.Table<Web_Service_Group> Web_Service_Group
		{
			get
			{
				return this.GetTable<Web_Service_Group>();
			}
		}
		
		public System.Data.Linq.Table<Web_Service_User> Web_Service_User
		{
			get
			{
				return this.GetTable<Web_Service_User>();
			}
		}
		
		public System.Data.Linq.Table<WF_Checkout> WF_Checkout
		{
			get
			{
				return this.GetTable<WF_Checkout>();
			}
		}
		
		public System.Data.Linq.Table<WF_Display_Name> WF_Display_Name
		{
			get
			{
				return this.GetTable<WF_Display_Name>();
			}
		}
		
		public System.Data.Linq.Table<WF_Group> WF_Group
		{
			get
			{
				return this.GetTable<WF_Group>();
			}
		}
		
		public System.Data.Linq.Table<WF_Log> WF_Log
		{
			get
			{
				return this.GetTable<WF_Log>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter> WF_Parameter
		{
			get
			{
				return this.GetTable<WF_Parameter>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_AD_DataSource> WF_Parameter_AD_DataSource
		{
			get
			{
				return this.GetTable<WF_Parameter_AD_DataSource>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_Config> WF_Parameter_Config
		{
			get
			{
				return this.GetTable<WF_Parameter_Config>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_Group> WF_Parameter_Group
		{
			get
			{
				return this.GetTable<WF_Parameter_Group>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_Powershell> WF_Parameter_Powershell
		{
			get
			{
				return this.GetTable<WF_Parameter_Powershell>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_SQL_DataSource> WF_Parameter_SQL_DataSource
		{
			get
			{
				return this.GetTable<WF_Parameter_SQL_DataSource>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_SSH> WF_Parameter_SSH
		{
			get
			{
				return this.GetTable<WF_Parameter_SSH>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_TestValue> WF_Parameter_TestValue
		{
			get
			{
				return this.GetTable<WF_Parameter_TestValue>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_Value> WF_Parameter_Value
		{
			get
			{
				return this.GetTable<WF_Parameter_Value>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_VMPicker_DataSource> WF_Parameter_VMPicker_DataSource
		{
			get
			{
				return this.GetTable<WF_Parameter_VMPicker_DataSource>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_VMwareHostPicker_DataSource> WF_Parameter_VMwareHostPicker_DataSource
		{
			get
			{
				return this.GetTable<WF_Parameter_VMwareHostPicker_DataSource>();
			}
		}
		
		public System.Data.Linq.Table<WF_Parameter_WMI_DataSource> WF_Parameter_WMI_DataSource
		{
			get
			{
				return this.GetTable<WF_Parameter_WMI_DataSource>();
			}
		}
		
		public System.Data.Linq.Table<WF_Profile> WF_Profile
		{
			get
			{
				return this.GetTable<WF_Profile>();
			}
		}
		
		public System.Data.Linq.Table<WF_Schedule> WF_Schedule
		{
			get
			{
				return this.GetTable<WF_Schedule>();
			}
		}
		
		public System.Data.Linq.Table<WF_TestMode> WF_TestMode
		{
			get
			{
				return this.GetTable<WF_TestMode>();
			}
		}
		
		public System.Data.Linq.Table<WF_Timestamp> WF_Timestamp
		{
			get
			{
				return this.GetTable<WF_Timestamp>();
			}
		}
		
		public System.Data.Linq.Table<WF_Timestamp_Active_Votes> WF_Timestamp_Active_Votes
		{
			get
			{
				return this.GetTable<WF_Timestamp_Active_Votes>();
			}
		}
		
		public System.Data.Linq.Table<WF_Tracking_Item> WF_Tracking_Item
		{
			get
			{
				return this.GetTable<WF_Tracking_Item>();
			}
		}
		
		public System.Data.Linq.Table<WF_Tracking_Item_Value> WF_Tracking_Item_Value
		{
			get
			{
				return this.GetTable<WF_Tracking_Item_Value>();
			}
		}
		
		public System.Data.Linq.Table<WF_User> WF_User
		{
			get
			{
				return this.GetTable<WF_User>();
			}
		}
		
		public System.Data.Linq.Table<UserColorSetting> UserColorSettings
		{
			get
			{
				return this.GetTable<UserColorSetting>();
			}
		}
	}
}
namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Action_Parameter")]
	public partial class Action_Parameter : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _ID_ApprovalDetail;
		
		private System.Data.Linq.Binary _NameValueBinary;
		
		private string _Guid;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_ApprovalDetailChanging(int? value);
    partial void OnID_ApprovalDetailChanged();
    partial void OnNameValueBinaryChanging(System.Data.Linq.Binary value);
    partial void OnNameValueBinaryChanged();
    partial void OnGuidChanging(string value);
    partial void OnGuidChanged();
    #endregion
		
		public Action_Parameter()
		{
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ApprovalDetail", DbType="Int")]
		public System.Nullable<int> ID_ApprovalDetail
		{
			get
			{
				return this._ID_ApprovalDetail;
			}
			set
			{
				if ((this._ID_ApprovalDetail != value))
				{
					this.OnID_ApprovalDetailChanging(value);
					this.SendPropertyChanging();
					this._ID_ApprovalDetail = value;
					this.SendPropertyChanged("ID_ApprovalDetail");
					this.OnID_ApprovalDetailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NameValueBinary", DbType="Image NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary NameValueBinary
		{
			get
			{
				return this._NameValueBinary;
			}
			set
			{
				if ((this._NameValueBinary != value))
				{
					this.OnNameValueBinaryChanging(value);
					this.SendPropertyChanging();
					this._NameValueBinary = value;
					this.SendPropertyChanged("NameValueBinary");
					this.OnNameValueBinaryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Guid", DbType="NVarChar(MAX)")]
		public string Guid
		{
			get
			{
				return this._Guid;
			}
			set
			{
				if ((this._Guid != value))
				{
					this.OnGuidChanging(value);
					this.SendPropertyChanging();
					this._Guid = value;
					this.SendPropertyChanged("Guid");
					this.OnGuidChanged();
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
namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Version")]
	public partial class WF_Version : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_WF_Display_Name;
		
		private string _Name;
		
		private EntitySet<WF_Timestamp> _WF_Timestamp;
		
		private EntityRef<WF_Display_Name> _WF_Display_Name;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_WF_Display_NameChanging(int value);
    partial void OnID_WF_Display_NameChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    #endregion
		
		public WF_Version()
		{
			this._WF_Timestamp = new EntitySet<WF_Timestamp>(new Action<WF_Timestamp>(this.attach_WF_Timestamp), new Action<WF_Timestamp>(this.detach_WF_Timestamp));
			this._WF_Display_Name = default(EntityRef<WF_Display_Name>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Display_Name", DbType="Int NOT NULL")]
		public int ID_WF_Display_Name
		{
			get
			{
				return this._ID_WF_Display_Name;
			}
			set
			{
				if ((this._ID_WF_Display_Name != value))
				{
					if (this._WF_Display_Name.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_WF_Display_NameChanging(value);
					this.SendPropertyChanging();
					this._ID_WF_Display_Name = value;
					this.SendPropertyChanged("ID_WF_Display_Name");
					this.OnID_WF_Display_NameChanged();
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Version_WF_Timestamp", Storage="_WF_Timestamp", ThisKey="ID", OtherKey="ID_WF_Version")]
		public EntitySet<WF_Timestamp> WF_Timestamp
		{
			get
			{
				return this._WF_Timestamp;
			}
			set
			{
				this._WF_Timestamp.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Display_Name_WF_Version", Storage="_WF_Display_Name", ThisKey="ID_WF_Display_Name", OtherKey="ID", IsForeignKey=true)]
		public WF_Display_Name WF_Display_Name
		{
			get
			{
				return this._WF_Display_Name.Entity;
			}
			set
			{
				WF_Display_Name previousValue = this._WF_Display_Name.Entity;
				if (((previousValue != value) 
							|| (this._WF_Display_Name.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Display_Name.Entity = null;
						previousValue.WF_Version.Remove(this);
					}
					this._WF_Display_Name.Entity = value;
					if ((value != null))
					{
						value.WF_Version.Add(this);
						this._ID_WF_Display_Name = value.ID;
					}
					else
					{
						this._ID_WF_Display_Name = default(int);
					}
					this.SendPropertyChanged("WF_Display_Name");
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
		
		private void attach_WF_Timestamp(WF_Timestamp entity)
		{
			this.SendPropertyChanging();
			entity.WF_Version = this;
		}
		
		private void detach_WF_Timestamp(WF_Timestamp entity)
		{
			this.SendPropertyChanging();
			entity.WF_Version = null;
		}
	}
}
namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Activity_Approval_Detail")]
	public partial class Activity_Approval_Detail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _WF_Guid;
		
		private int _ID_Group_Child_SubmittedBy;
		
		private int _ID_Role;
		
		private System.DateTime _SubmittedAt;
		
		private string _SubmitterEmail;
		
		private int _DaysValid;
		
		private string _Status;
		
		private string _EmailContent;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnWF_GuidChanging(string value);
    partial void OnWF_GuidChanged();
    partial void OnID_Group_Child_SubmittedByChanging(int value);
    partial void OnID_Group_Child_SubmittedByChanged();
    partial void OnID_RoleChanging(int value);
    partial void OnID_RoleChanged();
    partial void OnSubmittedAtChanging(System.DateTime value);
    partial void OnSubmittedAtChanged();
    partial void OnSubmitterEmailChanging(string value);
    partial void OnSubmitterEmailChanged();
    partial void OnDaysValidChanging(int value);
    partial void OnDaysValidChanged();
    partial void OnStatusChanging(string value);
    partial void OnStatusChanged();
    partial void OnEmailContentChanging(string value);
    partial void OnEmailContentChanged();
    #endregion
		
		public Activity_Approval_Detail()
		{
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WF_Guid", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string WF_Guid
		{
			get
			{
				return this._WF_Guid;
			}
			set
			{
				if ((this._WF_Guid != value))
				{
					this.OnWF_GuidChanging(value);
					this.SendPropertyChanging();
					this._WF_Guid = value;
					this.SendPropertyChanged("WF_Guid");
					this.OnWF_GuidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Group_Child_SubmittedBy", DbType="Int NOT NULL")]
		public int ID_Group_Child_SubmittedBy
		{
			get
			{
				return this._ID_Group_Child_SubmittedBy;
			}
			set
			{
				if ((this._ID_Group_Child_SubmittedBy != value))
				{
					this.OnID_Group_Child_SubmittedByChanging(value);
					this.SendPropertyChanging();
					this._ID_Group_Child_SubmittedBy = value;
					this.SendPropertyChanged("ID_Group_Child_SubmittedBy");
					this.OnID_Group_Child_SubmittedByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Role", DbType="Int NOT NULL")]
		public int ID_Role
		{
			get
			{
				return this._ID_Role;
			}
			set
			{
				if ((this._ID_Role != value))
				{
					this.OnID_RoleChanging(value);
					this.SendPropertyChanging();
					this._ID_Role = value;
					this.SendPropertyChanged("ID_Role");
					this.OnID_RoleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmittedAt", DbType="DateTime NOT NULL")]
		public System.DateTime SubmittedAt
		{
			get
			{
				return this._SubmittedAt;
			}
			set
			{
				if ((this._SubmittedAt != value))
				{
					this.OnSubmittedAtChanging(value);
					this.SendPropertyChanging();
					this._SubmittedAt = value;
					this.SendPropertyChanged("SubmittedAt");
					this.OnSubmittedAtChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmitterEmail", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SubmitterEmail
		{
			get
			{
				return this._SubmitterEmail;
			}
			set
			{
				if ((this._SubmitterEmail != value))
				{
					this.OnSubmitterEmailChanging(value);
					this.SendPropertyChanging();
					this._SubmitterEmail = value;
					this.SendPropertyChanged("SubmitterEmail");
					this.OnSubmitterEmailChanged();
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
					this.OnDaysValidChanging(value);
					this.SendPropertyChanging();
					this._DaysValid = value;
					this.SendPropertyChanged("DaysValid");
					this.OnDaysValidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailContent", DbType="NVarChar(MAX)")]
		public string EmailContent
		{
			get
			{
				return this._EmailContent;
			}
			set
			{
				if ((this._EmailContent != value))
				{
					this.OnEmailContentChanging(value);
					this.SendPropertyChanging();
					this._EmailContent = value;
					this.SendPropertyChanged("EmailContent");
					this.OnEmailContentChanged();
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
namespace RALVIDOR.Flowster.Administration.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Activity_Approval_Vote")]
	public partial class Activity_Approval_Vote : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ID_Activity_Approval_Detail;
		
		private int _ID_Group_Child;
		
		private System.DateTime _Timestamp;
		
		private string _Voted;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_Activity_Approval_DetailChanging(int value);
    partial void OnID_Activity_Approval_DetailChanged();
    partial void OnID_Group_ChildChanging(int value);
    partial void OnID_Group_ChildChanged();
    partial void OnTimestampChanging(System.DateTime value);
    partial void OnTimestampChanged();
    partial void OnVotedChanging(string value);
    partial void OnVotedChanged();
    #endregion
		
		public Activity_Approval_Vote()
		{
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Activity_Approval_Detail", DbType="Int NOT NULL")]
		public int ID_Activity_Approval_Detail
		{
			get
			{
				return this._ID_Activity_Approval_Detail;
			}
			set
			{
				if ((this._ID_Activity_Approval_Detail != value))
				{
					this.OnID_Activity_Approval_DetailChanging(value);
					this.SendPropertyChanging();
					this._ID_Activity_Approval_Detail = value;
					this.SendPropertyChanged("ID_Activity_Approval_Detail");
					this.OnID_Activity_Approval_DetailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Group_Child", DbType="Int NOT NULL")]
		public int ID_Group_Child
		{
			get
			{
				return this._ID_Group_Child;
			}
			set
			{
				if ((this._ID_Group_Child != value))
				{
					this.OnID_Group_ChildChanging(value);
					this.SendPropertyChanging();
					this._ID_Group_Child = value;
					this.SendPropertyChanged("ID_Group_Child");
					this.OnID_Group_ChildChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Timestamp", DbType="Date NOT NULL")]
		public System.DateTime Timestamp
		{
			get
			{
				return this._Timestamp;
			}
			set
			{
				if ((this._Timestamp != value))
				{
					this.OnTimestampChanging(value);
					this.SendPropertyChanging();
					this._Timestamp = value;
					this.SendPropertyChanged("Timestamp");
					this.OnTimestampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Voted", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string Voted
		{
			get
			{
				return this._Voted;
			}
			set
			{
				if ((this._Voted != value))
				{
					this.OnVotedChanging(value);
					this.SendPropertyChanging();
					this._Voted = value;
					this.SendPropertyChanged("Voted");
					this.OnVotedChanged();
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
