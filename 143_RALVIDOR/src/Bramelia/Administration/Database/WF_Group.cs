/*
 * Maps rows of dbo.WF_Group, each linking one Group to one WF_Timestamp through two int keys plus
 * an EntityRef per key. A raw key can be set only while its reference is untouched. After that,
 * the Group and WF_Timestamp setters change the reference, copy the parent's ID into the key and
 * move this row between the parents' WF_Group collections. The Group link is DeleteOnNull, so
 * cutting it marks the row for deletion rather than leaving it with key 0.
 */
namespace RALVIDOR.Flowster.Administration.Database
{
	using global::System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Data;
	using global::System.Collections.Generic;
	using global::System.Reflection;
	using global::System.Linq;
	using global::System.Linq.Expressions;
	using global::System.ComponentModel;
	using global::System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Group")]
	public class WF_Group : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _ID;
		
		private int _ID_WF_Timestamp;
		
		private int _ID_Group;
		
		private EntityRef<Group> _Group;
		
		private EntityRef<WF_Timestamp> _WF_Timestamp;

		#region Event handling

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

		public WF_Group()
		{
			this._Group = default(EntityRef<Group>);
			this._WF_Timestamp = default(EntityRef<WF_Timestamp>);
		}

		/// <summary>
		/// Identity column: the key stays 0 on a new object until the insert is submitted and
		/// AutoSync copies the generated value back.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Group", DbType="Int NOT NULL")]
		public int ID_Group
		{
			get
			{
				return this._ID_Group;
			}
			set
			{
				if ((this._ID_Group != value))
				{
					// Once Group has been loaded or assigned, the only way to change this key is
					// through Group; a new, different value here throws.
					if (this._Group.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Group = value;
					this.SendPropertyChanged("ID_Group");
				}
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, LINQ to SQL deletes this row on SubmitChanges when Group is set to
		/// null; DeleteRule describes the database's own cascade and deletes nothing in memory.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_WF_Group", Storage="_Group", ThisKey="ID_Group", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Group Group
		{
			get
			{
				return this._Group.Entity;
			}
			set
			{
				Group previousValue = this._Group.Entity;
				if (((previousValue != value) 
							|| (this._Group.HasLoadedOrAssignedValue == false)))
				{
					// The notice goes out before either parent collection or the key is touched,
					// so the tracker captures the old key first.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Group.Entity = null;
						// Clearing the reference first means a callback from the old Group's
						// Remove back into this setter sees null on both sides and returns without
						// work.
						previousValue.WF_Group.Remove(this);
					}
					this._Group.Entity = value;
					if ((value != null))
					{
						value.WF_Group.Add(this);
						this._ID_Group = value.ID;
					}
					else
					{
						// Reached when the link is cut: the key becomes 0, which the DeleteOnNull
						// mapping pairs with deleting the row on submit.
						this._ID_Group = default(int);
					}
					this.SendPropertyChanged("Group");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Timestamp_WF_Group", Storage="_WF_Timestamp", ThisKey="ID_WF_Timestamp", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.WF_Group.Remove(this);
					}
					this._WF_Timestamp.Entity = value;
					if ((value != null))
					{
						value.WF_Group.Add(this);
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
