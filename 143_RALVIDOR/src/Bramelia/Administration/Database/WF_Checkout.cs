/*
 * Maps each row of dbo.WF_Checkout to an object for LINQ to SQL, holding a check-out time, a
 * machine name and keys to one Group_Child and one WF_Timestamp. Scalar setters raise
 * PropertyChanging before and PropertyChanged after a real change, so the change tracker records
 * the old state first. Each foreign key is held twice, as an int column and as an EntityRef. Once
 * a reference is loaded or assigned, its int key can only change through the reference property.
 * That setter also keeps the parent's WF_Checkout collection in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Checkout")]
	public class WF_Checkout : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _ID;
		
		private int _ID_WF_Timestamp;
		
		private int _ID_Group_Child;
		
		private System.DateTime _Time;
		
		private string _MachineName;
		
		private EntityRef<Group_Child> _Group_Child;
		
		private EntityRef<WF_Timestamp> _WF_Timestamp;

		#region Event handling

        /// <summary>
        /// One shared args object with an empty property name serves every changing notice, so a
        /// PropertyChanging listener learns only that this object is about to change, not which
        /// member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		#endregion

		public WF_Checkout()
		{
			// A default EntityRef has no loaded or assigned value, which is what lets
			// ID_WF_Timestamp and ID_Group_Child be set directly on a new object.
			this._Group_Child = default(EntityRef<Group_Child>);
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
		}
		
		/// <summary>
		/// The database fills this identity on insert and AutoSync.OnInsert reads it back, so a new
		/// object reads 0 until the row is submitted.
		/// </summary>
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
					// Once the WF_Timestamp reference has been read or assigned, a different raw
					// key would contradict it, so this throws; change WF_Timestamp instead.
					// Assigning the current value is no change and does not throw.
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
					if (this._Group_Child.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Group_Child = value;
					this.SendPropertyChanged("ID_Group_Child");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Time", DbType="DateTime NOT NULL")]
		public System.DateTime Time
		{
			get
			{
				return this._Time;
			}
			set
			{
				// DateTime's != compares ticks only, so a value with the same ticks but a
				// different Kind counts as no change and raises no event.
				if ((this._Time != value))
				{
					this.SendPropertyChanging();
					this._Time = value;
					this.SendPropertyChanged("Time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineName", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string MachineName
		{
			get
			{
				return this._MachineName;
			}
			set
			{
				if ((this._MachineName != value))
				{
					this.SendPropertyChanging();
					this._MachineName = value;
					this.SendPropertyChanged("MachineName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_WF_Checkout", Storage="_Group_Child", ThisKey="ID_Group_Child", OtherKey="ID", IsForeignKey=true)]
		public Group_Child Group_Child
		{
			get
			{
				return this._Group_Child.Entity;
			}
			set
			{
				Group_Child previousValue = this._Group_Child.Entity;
				// The second test lets the first assignment through even when it equals the
				// current entity, e.g. assigning null on a new object still marks the reference as
				// assigned and writes 0 to the key.
				if (((previousValue != value) 
							|| (this._Group_Child.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's Remove, so if that
						// Remove calls back into this setter, the entity already reads null and
						// the call finds nothing to change.
						this._Group_Child.Entity = null;
						previousValue.WF_Checkout.Remove(this);
					}
					this._Group_Child.Entity = value;
					if ((value != null))
					{
						value.WF_Checkout.Add(this);
						// The key copies the parent's ID at this moment; a parent not yet inserted
						// still holds 0.
						this._ID_Group_Child = value.ID;
					}
					else
					{
						this._ID_Group_Child = default(int);
					}
					this.SendPropertyChanged("Group_Child");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Checkout", Storage="_WF_Timestamp", ThisKey="ID_WF_Timestamp", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.WF_Checkout.Remove(this);
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						value.WF_Checkout.Add(this);
						this._ID_WF_Timestamp = value.ID;
					}
					else
					{
						this._ID_WF_Timestamp = default(int);
					}
					this.SendPropertyChanged("WF_Timestamp");
				}
			}
		}
	}
}
