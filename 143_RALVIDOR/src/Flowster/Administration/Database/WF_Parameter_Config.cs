/*
 * Maps a row of dbo.WF_Parameter_Config, a named value attached to an optional WF_Parameter, to a
 * LINQ to SQL tracked object. The setters raise PropertyChanging and PropertyChanged around each
 * real change. ID_WF_Parameter and the WF_Parameter association share one key field, and the
 * association keeps the parent's WF_Parameter_Config collection in step with this row.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Parameter_Config")]
	public class WF_Parameter_Config : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across all instances; its empty property name tells listeners only that something
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _ID_WF_Parameter;
		
		private string _Name;
		
		private string _Value;
		
		private EntityRef<WF_Parameter> _WF_Parameter;

		public WF_Parameter_Config()
		{
			this._WF_Parameter = default(EntityRef<WF_Parameter>);
		}

		/// <summary>
		/// Filled by the database identity on insert and copied back by AutoSync, so it stays 0
		/// until the row is submitted.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_WF_Parameter", DbType="Int")]
		public System.Nullable<int> ID_WF_Parameter
		{
			get
			{
				return this._ID_WF_Parameter;
			}
			set
			{
				if ((this._ID_WF_Parameter != value))
                {
					// Direct key changes are refused once the WF_Parameter reference is loaded or
					// assigned; change the link through WF_Parameter.
					if (this._WF_Parameter.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_WF_Parameter = value;
					this.SendPropertyChanged("ID_WF_Parameter");
				}
			}
		}
		
		/// <summary>
		/// The setter accepts null, so a null Name is only rejected by the NOT NULL column when
		/// changes are submitted.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(MAX)")]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule CASCADE records that deleting the parameter in the database deletes its
		/// config rows too.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WF_Parameter_WF_Parameter_Config", Storage="_WF_Parameter", ThisKey="ID_WF_Parameter", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public WF_Parameter WF_Parameter
		{
			get
			{
				return this._WF_Parameter.Entity;
			}
			set
			{
				WF_Parameter previousValue = this._WF_Parameter.Entity;
				// A first assignment passes even if equal, so assigning null to an unloaded
				// reference still marks it assigned and sets the key to null.
				if (((previousValue != value) 
							|| (this._WF_Parameter.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old parent's
						// collection, so a callback into this setter sees no change and stops.
						this._WF_Parameter.Entity = null;
						previousValue.WF_Parameter_Config.Remove(this);
					}
					this._WF_Parameter.Entity = value;
					if ((value != null))
					{
						value.WF_Parameter_Config.Add(this);
						// Writes the field directly, because the ID_WF_Parameter setter would
						// throw now that the reference is set; the key is whatever value.ID
						// currently holds.
						this._ID_WF_Parameter = value.ID;
					}
					else
					{
						this._ID_WF_Parameter = default(Nullable<int>);
					}
					this.SendPropertyChanged("WF_Parameter");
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
