/*
 * Maps a row of dbo.WF_Parameter_Group to a LINQ to SQL tracked object. A group has a name, a
 * description, an optional icon and an order index, owns a set of WF_Parameter rows and belongs to
 * one WF_Timestamp. The child side is an EntitySet whose attach and detach callbacks rewrite each
 * child's WF_Parameter_Group reference, so adding or removing a parameter in the set also updates
 * that parameter. On the parent side, ID_WF_Timestamp and the WF_Timestamp property share one key
 * field, with the same throw-once-loaded rule as the other entities.
 */
namespace RALVIDOR.Flowster.Administration.Database
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_Group")]
	public class WF_Parameter_Group : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The key is named Id here; WF_Parameter rows point to it through ID_WF_Parameter_Group.
		/// </summary>
		private int _Id;
		
		private int _ID_WF_Timestamp;
		
		private string _Name;
		
		private string _Description;
		
		private System.Data.Linq.Binary _Icon;
		
		private int _OrderIndex;
		
		private EntitySet<WF_Parameter> _WF_Parameter;
		
		private EntityRef<WF_Timestamp> _WF_Timestamp;

		public WF_Parameter_Group()
		{
			// Binding the callbacks here makes them run on every Add and Remove on the set.
			this._WF_Parameter = new EntitySet<WF_Parameter>(new Action<WF_Parameter>(this.attach_WF_Parameter), new Action<WF_Parameter>(this.detach_WF_Parameter));
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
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
					// Once the WF_Timestamp reference is loaded or assigned, the key can only
					// change through that property.
					if (this._WF_Timestamp.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_WF_Timestamp = value;
					this.SendPropertyChanged("ID_WF_Timestamp");
				}
			}
		}
		
		/// <summary>
		/// Name and Description are both NOT NULL in the database, but the setters accept null; the
		/// violation surfaces only on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// UpdateCheck.Never leaves the icon out of the optimistic concurrency comparison, so a
		/// differing icon in the database does not cause an update conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Icon", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Icon
		{
			get
			{
				return this._Icon;
			}
			set
			{
				if ((this._Icon != value))
				{
					this.SendPropertyChanging();
					this._Icon = value;
					this.SendPropertyChanged("Icon");
				}
			}
		}
		
		/// <summary>
		/// A plain integer; this class enforces no range or uniqueness on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderIndex", DbType="Int NOT NULL")]
		public int OrderIndex
		{
			get
			{
				return this._OrderIndex;
			}
			set
			{
				if ((this._OrderIndex != value))
				{
					this.SendPropertyChanging();
					this._OrderIndex = value;
					this.SendPropertyChanged("OrderIndex");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_Group_WF_Parameter", Storage="_WF_Parameter", ThisKey="Id", OtherKey="ID_WF_Parameter_Group")]
		public EntitySet<WF_Parameter> WF_Parameter
		{
			get
			{
				return this._WF_Parameter;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping the
				// EntitySet instance, so the attach and detach callbacks stay in force.
				this._WF_Parameter.Assign(value);
			}
		}
		
		/// <summary>
		/// Because ID_WF_Timestamp is NOT NULL, DeleteOnNull makes setting WF_Timestamp to null
		/// delete this group on submit instead of writing a null key. CASCADE records that deleting
		/// the timestamp row removes its groups in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Parameter_Group", Storage="_WF_Timestamp", ThisKey="ID_WF_Timestamp", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public WF_Timestamp WF_Timestamp
		{
			get
			{
				return this._WF_Timestamp.Entity;
			}
			set
			{
				WF_Timestamp previousValue = this._WF_Timestamp.Entity;
				// A first assignment passes even when unchanged, marking the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._WF_Timestamp.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removal from the old timestamp's collection, so a
						// callback into this setter finds nothing to change.
						this._WF_Timestamp.Entity = null;
						previousValue.WF_Parameter_Group.Remove(this);
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_Group.Add(this);
						this._ID_WF_Timestamp = value.ID;
					}
					else
					{
						// The key drops to 0 here; with DeleteOnNull the row is deleted on submit
						// rather than saved with that value.
						this._ID_WF_Timestamp = default(int);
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
		
		/// <summary>
		/// Raises PropertyChanging on the group first so it is recorded as modified, then sets the
		/// child's back reference so both sides agree.
		/// </summary>
		private void attach_WF_Parameter(WF_Parameter entity)
		{
			this.SendPropertyChanging();
			entity.WF_Parameter_Group = this;
		}
		
		/// <summary>
		/// Mirror of attach: the child's WF_Parameter_Group becomes null when it leaves the set.
		/// </summary>
		private void detach_WF_Parameter(WF_Parameter entity)
		{
			this.SendPropertyChanging();
			entity.WF_Parameter_Group = null;
		}
	}
}
#pragma warning restore 1591
