/*
 * Maps rows of dbo.Web_Service_User, each pairing one Web_Service with one Group_Child through two
 * int keys and matching EntityRefs. Both associations are DeleteOnNull, so setting either
 * reference to null makes SubmitChanges delete the row. Each reference setter moves this object
 * between the old and new parents' Web_Service_User collections and copies the new parent's ID
 * into the key. The raw key setters throw once their reference has been loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Web_Service_User")]
	public class Web_Service_User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _ID;
		
		private int _ID_Web_Service;
		
		private int _ID_Group_Child;
		
		private EntityRef<Group_Child> _Group_Child;
		
		private EntityRef<Web_Service> _Web_Service;

		#region Event handling

        /// <summary>
        /// Every property shares this single notice object with an empty name, so a listener cannot
        /// tell which member is changing.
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

		public Web_Service_User()
		{
			// Both references start unloaded and unassigned; until one is touched, its raw key
			// setter works freely.
			this._Group_Child = default(EntityRef<Group_Child>);
			this._Web_Service = default(EntityRef<Web_Service>);
		}
		
		/// <summary>
		/// Database identity; reads 0 on a new object until the insert is submitted.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Web_Service", DbType="Int NOT NULL")]
		public int ID_Web_Service
		{
			get
			{
				return this._ID_Web_Service;
			}
			set
			{
				if ((this._ID_Web_Service != value))
				{
					// Throws once Web_Service is loaded or assigned and the new key differs; the
					// same value passes as no change.
					if (this._Web_Service.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Web_Service = value;
					this.SendPropertyChanged("ID_Web_Service");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_Child_Web_Service_User", Storage="_Group_Child", ThisKey="ID_Group_Child", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Group_Child Group_Child
		{
			get
			{
				return this._Group_Child.Entity;
			}
			set
			{
				Group_Child previousValue = this._Group_Child.Entity;
				// Runs on a real change, or on the first assignment of any value, e.g. null on a
				// new object, which then marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Group_Child.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Group_Child.Entity = null;
						previousValue.Web_Service_User.Remove(this);
					}
					this._Group_Child.Entity = value;
					if ((value != null))
					{
						value.Web_Service_User.Add(this);
						// Copies the parent's current ID; a Group_Child not yet inserted gives 0.
						this._ID_Group_Child = value.ID;
					}
					else
					{
						// The key becomes 0; with DeleteOnNull the row is then deleted on submit
						// rather than saved with this key.
						this._ID_Group_Child = default(int);
					}
					this.SendPropertyChanged("Group_Child");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Web_Service_Web_Service_User", Storage="_Web_Service", ThisKey="ID_Web_Service", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Web_Service Web_Service
		{
			get
			{
				return this._Web_Service.Entity;
			}
			set
			{
				Web_Service previousValue = this._Web_Service.Entity;
				if (((previousValue != value) 
							|| (this._Web_Service.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Nulling the reference before the old parent's Remove means any callback
						// into this setter finds nothing to change.
						this._Web_Service.Entity = null;
						previousValue.Web_Service_User.Remove(this);
					}
					this._Web_Service.Entity = value;
					if ((value != null))
					{
						value.Web_Service_User.Add(this);
						this._ID_Web_Service = value.ID;
					}
					else
					{
						this._ID_Web_Service = default(int);
					}
					this.SendPropertyChanged("Web_Service");
				}
			}
		}
	}
}
