namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Scripts_Timestamps_Mapping")]
	public class Scripts_Timestamps_Mapping : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _TimestampID;
		
		private int _ScriptID;
		
		private EntityRef<Script> _Script;
		
		private EntityRef<WF_Timestamp> _WF_Timestamp;
		
		public Scripts_Timestamps_Mapping()
		{
			this._Script = default(EntityRef<Script>);
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimestampID", DbType="Int NOT NULL")]
		public int TimestampID
		{
			get
			{
				return this._TimestampID;
			}
			set
			{
				if ((this._TimestampID != value))
				{
					if (this._WF_Timestamp.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TimestampID = value;
					this.SendPropertyChanged("TimestampID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScriptID", DbType="Int NOT NULL")]
		public int ScriptID
		{
			get
			{
				return this._ScriptID;
			}
			set
			{
				if ((this._ScriptID != value))
				{
					if (this._Script.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ScriptID = value;
					this.SendPropertyChanged("ScriptID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Script_Scripts_Timestamps_Mapping", Storage="_Script", ThisKey="ScriptID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.Scripts_Timestamps_Mapping.Remove(this);
					}
					this._Script.Entity = value;
					if ((value != null))
					{
						value.Scripts_Timestamps_Mapping.Add(this);
						this._ScriptID = value.ID;
					}
					else
					{
						this._ScriptID = default(int);
					}
					this.SendPropertyChanged("Script");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_Scripts_Timestamps_Mapping", Storage="_WF_Timestamp", ThisKey="TimestampID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public WF_Timestamp WF_Timestamp
		{
			get
			{
				return this._WF_Timestamp.Entity;
			}
			set
			{
				WF_Timestamp previousValue = this._WF_Timestamp.Entity;
				if (((previousValue != value) 
							|| (this._WF_Timestamp.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Timestamp.Entity = null;
						previousValue.Scripts_Timestamps_Mapping.Remove(this);
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						value.Scripts_Timestamps_Mapping.Add(this);
						this._TimestampID = value.ID;
					}
					else
					{
						this._TimestampID = default(int);
					}
					this.SendPropertyChanged("WF_Timestamp");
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
