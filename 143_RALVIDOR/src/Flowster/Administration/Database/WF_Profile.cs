/*
 * Maps the dbo.WF_Profile table to a LINQ to SQL entity. A profile holds a name, notes, a date, a
 * workflow name and version, and optional serialized XML. Each setter acts only when the value
 * differs, raising PropertyChanging before the write and PropertyChanged after it so a DataContext
 * can track edits.
 */
namespace RALVIDOR.Flowster.Administration.Database
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WF_Profile")]
	public class WF_Profile : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private string _Name;

		private string _Notes;

		private System.DateTime _Date;

		private string _WF_Name;

		private string _WF_Version;

		private string _SerializedXML;

		public WF_Profile()
		{
		}

		/// <summary>
		/// The database generates this identity, and AutoSync.OnInsert copies it back into the
		/// entity after insert.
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

		/// <summary>
		/// CanBeNull=false matches NOT NULL, so a null Name is rejected by the database when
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
				// String != compares by value, so assigning an equal string raises no events.
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)")]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}

		/// <summary>
		/// Left unset, Date is DateTime.MinValue, which lies outside the SQL datetime range, so it
		/// needs a value before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}

		/// <summary>
		/// WF_Name and WF_Version are required NVarChar(MAX) columns, like Name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WF_Name", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string WF_Name
		{
			get
			{
				return this._WF_Name;
			}
			set
			{
				if ((this._WF_Name != value))
				{
					this.SendPropertyChanging();
					this._WF_Name = value;
					this.SendPropertyChanged("WF_Name");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WF_Version", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string WF_Version
		{
			get
			{
				return this._WF_Version;
			}
			set
			{
				if ((this._WF_Version != value))
				{
					this.SendPropertyChanging();
					this._WF_Version = value;
					this.SendPropertyChanged("WF_Version");
				}
			}
		}

		/// <summary>
		/// Nullable, so a profile can be saved without serialized XML.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerializedXML", DbType="NVarChar(MAX)")]
		public string SerializedXML
		{
			get
			{
				return this._SerializedXML;
			}
			set
			{
				if ((this._SerializedXML != value))
				{
					this.SendPropertyChanging();
					this._SerializedXML = value;
					this.SendPropertyChanged("SerializedXML");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual; skips the raise when no handler is attached.
		/// </summary>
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
