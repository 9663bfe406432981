/*
 * Maps rows of dbo.WF_Display_Name, each holding a display name, an optional order index and a key
 * to one Category. Each object also owns the set of WF_Version rows whose ID_WF_Display_Name
 * points back at it. The EntitySet is built with attach and detach callbacks, so adding or
 * removing a version through it also sets or clears that version's WF_Display_Name reference. The
 * raw ID_Category is writable only until the Category reference is loaded or assigned. After that,
 * changes go through the Category setter, which also updates the category's WF_Display_Name
 * collection.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Display_Name")]
	public class WF_Display_Name : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _ID;
		
		private string _DisplayName;

		private Nullable<int> _OrderIndex;

		private int _ID_Category;
		
		private EntitySet<WF_Version> _WF_Version;
		
		private EntityRef<Category> _Category;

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

		public WF_Display_Name()
		{
			// The callbacks are wired here, before any version can be added, so every member of
			// the set gets its back-reference kept in step.
			this._WF_Version = new EntitySet<WF_Version>(new Action<WF_Version>(this.attach_WF_Version), new Action<WF_Version>(this.detach_WF_Version));
			this._Category = default(EntityRef<Category>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayName", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				if ((this._DisplayName != value))
				{
					this.SendPropertyChanging();
					this._DisplayName = value;
					this.SendPropertyChanged("DisplayName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderIndex", DbType="Int")]
		public Nullable<int> OrderIndex
		{
			get
			{
				return this._OrderIndex;
			}
			set
			{
				// On Nullable<int>, != treats two nulls as equal, so assigning null over null
				// raises nothing, while null to 0 counts as a change.
				if ((this._OrderIndex != value))
				{
					this.SendPropertyChanging();
					this._OrderIndex = value;
					this.SendPropertyChanged("OrderIndex");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Category", DbType="Int NOT NULL")]
		public int ID_Category
		{
			get
			{
				return this._ID_Category;
			}
			set
			{
				if ((this._ID_Category != value))
				{
					if (this._Category.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_Category = value;
					this.SendPropertyChanged("ID_Category");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Display_Name_WF_Version", Storage="_WF_Version", ThisKey="ID", OtherKey="ID_WF_Display_Name")]
		public EntitySet<WF_Version> WF_Version
		{
			get
			{
				return this._WF_Version;
			}
			set
			{
				// Assign works on the existing set instance, so the attach and detach callbacks
				// wired in the constructor stay attached.
				this._WF_Version.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Category_WF_Display_Name", Storage="_Category", ThisKey="ID_Category", OtherKey="ID", IsForeignKey=true)]
		public Category Category
		{
			get
			{
				return this._Category.Entity;
			}
			set
			{
				Category previousValue = this._Category.Entity;
				if (((previousValue != value) 
							|| (this._Category.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Category.Entity = null;
						previousValue.WF_Display_Name.Remove(this);
					}
					this._Category.Entity = value;
					if ((value != null))
					{
						value.WF_Display_Name.Add(this);
						this._ID_Category = value.ID;
					}
					else
					{
						this._ID_Category = default(int);
					}
					this.SendPropertyChanged("Category");
				}
			}
		}

		private void attach_WF_Version(WF_Version entity)
		{
			// The notice comes before the version's back-reference is set, so the tracker sees
			// this object as changing when its set gains a member.
			this.SendPropertyChanging();
			entity.WF_Display_Name = this;
		}
		
		private void detach_WF_Version(WF_Version entity)
		{
			this.SendPropertyChanging();
			// Mirror of attach: the removed version loses its link to this display name.
			entity.WF_Display_Name = null;
		}
	}
}
