/*
 * Maps one row of dbo.WF_Timestamp_Active_Votes for LINQ to SQL: a voter account and a vote time
 * attached to one WF_Timestamp row through ID_Timestamp. Column setters follow the same compare,
 * hook and notify sequence as WF_Timestamp. The WF_Timestamp property keeps three things in step:
 * the reference, the parent's WF_Timestamp_Active_Votes set and the ID_Timestamp key. Once the
 * reference is loaded or assigned, ID_Timestamp cannot be set directly.
 */
#pragma warning disable 1591

namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Timestamp_Active_Votes")]
	public partial class WF_Timestamp_Active_Votes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances. PropertyChanging never names the property that is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;

		private int _ID_Timestamp;

		private string _VoterSAMAccount;

		private System.DateTime _VoteTimestamp;

		private EntityRef<WF_Timestamp> _WF_Timestamp;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnID_TimestampChanging(int value);
    partial void OnID_TimestampChanged();
    partial void OnVoterSAMAccountChanging(string value);
    partial void OnVoterSAMAccountChanged();
    partial void OnVoteTimestampChanging(System.DateTime value);
    partial void OnVoteTimestampChanged();
    partial void OnWF_TimestampChanging(WF_Timestamp value);
    partial void OnWF_TimestampChanged();
    #endregion

		/// <summary>
		/// Only the parent reference needs setting up. It starts neither loaded nor assigned, so
		/// ID_Timestamp stays directly settable until the parent is touched.
		/// </summary>
		public WF_Timestamp_Active_Votes()
		{
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Timestamp", DbType="Int NOT NULL")]
		public int ID_Timestamp
		{
			get
			{
				return this._ID_Timestamp;
			}
			set
			{
				if ((this._ID_Timestamp != value))
				{
					// Throws instead of letting the key disagree with an already loaded or
					// assigned parent. Reassign WF_Timestamp instead.
					if (this._WF_Timestamp.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnID_TimestampChanging(value);
					this.SendPropertyChanging();
					this._ID_Timestamp = value;
					this.SendPropertyChanged("ID_Timestamp");
					this.OnID_TimestampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VoterSAMAccount", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string VoterSAMAccount
		{
			get
			{
				return this._VoterSAMAccount;
			}
			set
			{
				if ((this._VoterSAMAccount != value))
				{
					this.OnVoterSAMAccountChanging(value);
					this.SendPropertyChanging();
					this._VoterSAMAccount = value;
					this.SendPropertyChanged("VoterSAMAccount");
					this.OnVoterSAMAccountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VoteTimestamp", DbType="DateTime NOT NULL")]
		public System.DateTime VoteTimestamp
		{
			get
			{
				return this._VoteTimestamp;
			}
			set
			{
				if ((this._VoteTimestamp != value))
				{
					this.OnVoteTimestampChanging(value);
					this.SendPropertyChanging();
					this._VoteTimestamp = value;
					this.SendPropertyChanged("VoteTimestamp");
					this.OnVoteTimestampChanged();
				}
			}
		}
		
		/// <summary>
		/// Foreign-key side of the link to WF_Timestamp.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Timestamp_Active_Votes", Storage="_WF_Timestamp", ThisKey="ID_Timestamp", OtherKey="ID", IsForeignKey=true)]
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
					this.OnWF_TimestampChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WF_Timestamp.Entity = null;
						// The slot is cleared before Remove. WF_Timestamp's detach callback sets
						// this property to null again, and with previousValue null and the
						// reference marked assigned, that nested call does nothing.
						previousValue.WF_Timestamp_Active_Votes.Remove(this);
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						// Add triggers WF_Timestamp's attach callback, which assigns this same
						// parent again. That call is a no-op because the reference already holds
						// value. The key is then copied from the parent, so a parent with ID 12
						// gives ID_Timestamp 12.
						value.WF_Timestamp_Active_Votes.Add(this);
						this._ID_Timestamp = value.ID;
					}
					else
					{
						// Without a parent, the key falls back to 0.
						this._ID_Timestamp = default(int);
					}
					this.SendPropertyChanged("WF_Timestamp");
					this.OnWF_TimestampChanged();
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
