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
	/// Table dbo.Approval_Detail, mapped like the designer-generated entities beside it: columns as in the tenant
	/// schema (017 FsTenantInit), associations as the entities that link to it name them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Approval_Detail")]
	public partial class Approval_Detail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Comments;
		
		private DateTime? _ExecutedAt;
		
		private int _ID_Group_Child_SubmittedBy;
		
		private int _ID_WF_Timestamp;
		
		private string _Status;
		
		private DateTime _SubmittedAt;
		
		private string _SubmitterEmail;
		
		public Approval_Detail()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comments", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Comments
		{
			get
			{
				return this._Comments;
			}
			set
			{
				if ((this._Comments != value))
				{
					this.SendPropertyChanging();
					this._Comments = value;
					this.SendPropertyChanged("Comments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecutedAt", DbType="datetime")]
		public DateTime? ExecutedAt
		{
			get
			{
				return this._ExecutedAt;
			}
			set
			{
				if ((this._ExecutedAt != value))
				{
					this.SendPropertyChanging();
					this._ExecutedAt = value;
					this.SendPropertyChanged("ExecutedAt");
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
					this.SendPropertyChanging();
					this._ID_Group_Child_SubmittedBy = value;
					this.SendPropertyChanged("ID_Group_Child_SubmittedBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Timestamp", DbType="Int NOT NULL")]
		public int ID_WF_Timestamp
		{
			get
			{
				return this._ID_WF_Timestamp;
			}
			set
			{
				if ((this._ID_WF_Timestamp != value))
				{
					this.SendPropertyChanging();
					this._ID_WF_Timestamp = value;
					this.SendPropertyChanged("ID_WF_Timestamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmittedAt", DbType="datetime NOT NULL")]
		public DateTime SubmittedAt
		{
			get
			{
				return this._SubmittedAt;
			}
			set
			{
				if ((this._SubmittedAt != value))
				{
					this.SendPropertyChanging();
					this._SubmittedAt = value;
					this.SendPropertyChanged("SubmittedAt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmitterEmail", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._SubmitterEmail = value;
					this.SendPropertyChanged("SubmitterEmail");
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
