#pragma warning disable 1591

namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Scheduler_Daily")]
	public class Scheduler_Daily : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Repeat_each;
		
		private System.DateTime _Start;
		
		private System.Nullable<bool> _Stop_Never;
		
		private System.Nullable<int> _Stop_after;
		
		private System.Nullable<System.DateTime> _Stop_on;

		private EntitySet<WF_Schedule> _WF_Schedule;

		public Scheduler_Daily()
		{
			this._WF_Schedule = new EntitySet<WF_Schedule>(new Action<WF_Schedule>(this.attach_WF_Schedule), new Action<WF_Schedule>(this.detach_WF_Schedule));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repeat_each", DbType="Int NOT NULL")]
		public int Repeat_each
		{
			get
			{
				return this._Repeat_each;
			}
			set
			{
				if ((this._Repeat_each != value))
				{
					this.SendPropertyChanging();
					this._Repeat_each = value;
					this.SendPropertyChanged("Repeat_each");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Start", DbType="DateTime NOT NULL")]
		public System.DateTime Start
		{
			get
			{
				return this._Start;
			}
			set
			{
				if ((this._Start != value))
				{
					this.SendPropertyChanging();
					this._Start = value;
					this.SendPropertyChanged("Start");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_Never", DbType="Bit")]
		public System.Nullable<bool> Stop_Never
		{
			get
			{
				return this._Stop_Never;
			}
			set
			{
				if ((this._Stop_Never != value))
				{
					this.SendPropertyChanging();
					this._Stop_Never = value;
					this.SendPropertyChanged("Stop_Never");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_after", DbType="Int")]
		public System.Nullable<int> Stop_after
		{
			get
			{
				return this._Stop_after;
			}
			set
			{
				if ((this._Stop_after != value))
				{
					this.SendPropertyChanging();
					this._Stop_after = value;
					this.SendPropertyChanged("Stop_after");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stop_on", DbType="DateTime")]
		public System.Nullable<System.DateTime> Stop_on
		{
			get
			{
				return this._Stop_on;
			}
			set
			{
				if ((this._Stop_on != value))
				{
					this.SendPropertyChanging();
					this._Stop_on = value;
					this.SendPropertyChanged("Stop_on");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scheduler_Daily_WF_Schedule", Storage="_WF_Schedule", ThisKey="Id", OtherKey="Scheduler_ID")]
		public EntitySet<WF_Schedule> WF_Schedule
		{
			get
			{
				return this._WF_Schedule;
			}
			set
			{
				this._WF_Schedule.Assign(value);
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
		
		private void attach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Daily = this;
		}
		
		private void detach_WF_Schedule(WF_Schedule entity)
		{
			this.SendPropertyChanging();
			entity.Scheduler_Daily = null;
		}
	}
}
#pragma warning restore 1591
