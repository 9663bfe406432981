/*
 * Maps one row of the dbo.WF_Parameter table to an object that LINQ to SQL can load, track and
 * save. Each scalar column lives in a private field behind a property, and the setter raises
 * PropertyChanging before a real change and PropertyChanged after it, so a DataContext or a bound
 * UI learns that the entity changed. Ten one-to-many child collections are EntitySet instances
 * built in the constructor with attach and detach callbacks, so adding or removing a child also
 * sets or clears that child's WF_Parameter back-reference. The single many-to-one link to a
 * parameter group is an EntityRef, and its setter keeps both sides and the ID_WF_Parameter_Group
 * key column in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using RALVIDOR.Flowster.Administration.Database;

namespace RALVIDOR.Flowster.Administration.Database
{
    /// <summary>
    /// Workflow parameter
    /// </summary>
    [Table(Name = "dbo.WF_Parameter")]
    public class WF_Parameter : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance serves every PropertyChanging event. Its property name is empty, so
        /// listeners learn only that something on this object is about to change, not which member.
        /// Sharing is possible because the args carry no per-call state.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing fields for the mapped columns. Each Column attribute below names its field
        /// through Storage, so LINQ to SQL writes these fields directly when it materializes a row,
        /// without going through the setters or raising their events.
        /// </summary>
        private int _ID;
        private int _ID_WF_Timestamp;
        private int _ID_Custom_Control_Type;
        private string _Name;
        private string _DisplayName;
        private string _DefaultValue;
        private string _Description;
        private string _Type;
        private bool _IsOptional;
        private bool _IsPassword;
        private string _DependsOn;
        private int _OrderIndex;
        private int _DataSource_Type;
        private bool _IsVirtual;
        /// <summary>
        /// These fields are Nullable because their DbType has no NOT NULL, so a database NULL
        /// arrives as null instead of as a default date, number or false.
        /// </summary>
        private System.Nullable<System.DateTime> _MinDateValue;
        private System.Nullable<System.DateTime> _MaxDateValue;
        private System.Nullable<int> _ID_WF_Parameter_Group;
        private System.Nullable<bool> _Today;
        private string _LDAP;
        private string _ADUSProp;
        private string _ADFilter;

        /// <summary>
        /// Collections of child rows that refer back to this parameter, one per child table. They
        /// are created in the constructor, so they are never null.
        /// </summary>
        private EntitySet<WF_Parameter_AD_DataSource> _WF_Parameter_AD_DataSource;

        private EntitySet<WF_Parameter_Config> _WF_Parameter_Config;

        private EntitySet<WF_Parameter_Powershell> _WF_Parameter_Powershell;

        private EntitySet<WF_Parameter_SQL_DataSource> _WF_Parameter_SQL_DataSource;

        private EntitySet<WF_Parameter_SSH> _WF_Parameter_SSH;

        private EntitySet<WF_Parameter_TestValue> _WF_Parameter_TestValue;

        private EntitySet<WF_Parameter_Value> _WF_Parameter_Value;

        private EntitySet<WF_Parameter_VMPicker_DataSource> _WF_Parameter_VMPicker_DataSource;

        private EntitySet<WF_Parameter_VMwareHostPicker_DataSource> _WF_Parameter_VMwareHostPicker_DataSource;

        private EntitySet<WF_Parameter_WMI_DataSource> _WF_Parameter_WMI_DataSource;

        /// <summary>
        /// Reference to the owning group. It holds no entity and reports no loaded or assigned
        /// value until the DataContext loads it or the WF_Parameter_Group setter assigns one.
        /// </summary>
        private EntityRef<WF_Parameter_Group> _WF_Parameter_Group;

        /// <summary>
        /// Each EntitySet receives an attach and a detach callback, and EntitySet calls them when
        /// an item is added or removed. Every child collection therefore exists from construction,
        /// even on a new object that has not been inserted yet.
        /// </summary>
        public WF_Parameter()
        {
            this._WF_Parameter_AD_DataSource = new EntitySet<WF_Parameter_AD_DataSource>(new Action<WF_Parameter_AD_DataSource>(this.attach_WF_Parameter_AD_DataSource), new Action<WF_Parameter_AD_DataSource>(this.detach_WF_Parameter_AD_DataSource));
            this._WF_Parameter_Config = new EntitySet<WF_Parameter_Config>(new Action<WF_Parameter_Config>(this.attach_WF_Parameter_Config), new Action<WF_Parameter_Config>(this.detach_WF_Parameter_Config));
            this._WF_Parameter_Powershell = new EntitySet<WF_Parameter_Powershell>(new Action<WF_Parameter_Powershell>(this.attach_WF_Parameter_Powershell), new Action<WF_Parameter_Powershell>(this.detach_WF_Parameter_Powershell));
            this._WF_Parameter_SQL_DataSource = new EntitySet<WF_Parameter_SQL_DataSource>(new Action<WF_Parameter_SQL_DataSource>(this.attach_WF_Parameter_SQL_DataSource), new Action<WF_Parameter_SQL_DataSource>(this.detach_WF_Parameter_SQL_DataSource));
            this._WF_Parameter_SSH = new EntitySet<WF_Parameter_SSH>(new Action<WF_Parameter_SSH>(this.attach_WF_Parameter_SSH), new Action<WF_Parameter_SSH>(this.detach_WF_Parameter_SSH));
            this._WF_Parameter_TestValue = new EntitySet<WF_Parameter_TestValue>(new Action<WF_Parameter_TestValue>(this.attach_WF_Parameter_TestValue), new Action<WF_Parameter_TestValue>(this.detach_WF_Parameter_TestValue));
            this._WF_Parameter_Value = new EntitySet<WF_Parameter_Value>(new Action<WF_Parameter_Value>(this.attach_WF_Parameter_Value), new Action<WF_Parameter_Value>(this.detach_WF_Parameter_Value));
            this._WF_Parameter_VMPicker_DataSource = new EntitySet<WF_Parameter_VMPicker_DataSource>(new Action<WF_Parameter_VMPicker_DataSource>(this.attach_WF_Parameter_VMPicker_DataSource), new Action<WF_Parameter_VMPicker_DataSource>(this.detach_WF_Parameter_VMPicker_DataSource));
            this._WF_Parameter_VMwareHostPicker_DataSource = new EntitySet<WF_Parameter_VMwareHostPicker_DataSource>(new Action<WF_Parameter_VMwareHostPicker_DataSource>(this.attach_WF_Parameter_VMwareHostPicker_DataSource), new Action<WF_Parameter_VMwareHostPicker_DataSource>(this.detach_WF_Parameter_VMwareHostPicker_DataSource));
            this._WF_Parameter_WMI_DataSource = new EntitySet<WF_Parameter_WMI_DataSource>(new Action<WF_Parameter_WMI_DataSource>(this.attach_WF_Parameter_WMI_DataSource), new Action<WF_Parameter_WMI_DataSource>(this.detach_WF_Parameter_WMI_DataSource));
            // A default EntityRef has HasLoadedOrAssignedValue false, and both the
            // ID_WF_Parameter_Group setter and the WF_Parameter_Group setter test that flag.
            this._WF_Parameter_Group = default(EntityRef<WF_Parameter_Group>);
        }

        /// <summary>
        /// The database generates this identity primary key. AutoSync.OnInsert makes LINQ to SQL
        /// copy the generated value back into _ID after the insert is submitted, so a new object
        /// reads 0 until then. Every child association below uses ID as its ThisKey.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Every scalar property uses this setter pattern. An equal value is ignored, so no
                // events fire and the entity is not reported as changed. Otherwise
                // PropertyChanging fires before the field is written and PropertyChanged fires
                // after it, naming the property by a string literal that has to match the property
                // name.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// This is a plain not-null integer column. No association on this class uses it, so
        /// setting it neither loads nor checks any related row.
        /// </summary>
        [Column(Storage = "_ID_WF_Timestamp", DbType = "Int NOT NULL")]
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
                    this.SendPropertyChanging();
                    this._ID_WF_Timestamp = value;
                    this.SendPropertyChanged("ID_WF_Timestamp");
                }
            }
        }

        [Column(Storage = "_ID_Custom_Control_Type", DbType = "Int NOT NULL")]
        public int ID_Custom_Control_Type
        {
            get
            {
                return this._ID_Custom_Control_Type;
            }
            set
            {
                if ((this._ID_Custom_Control_Type != value))
                {
                    this.SendPropertyChanging();
                    this._ID_Custom_Control_Type = value;
                    this.SendPropertyChanged("ID_Custom_Control_Type");
                }
            }
        }

        /// <summary>
        /// CanBeNull = false and the NOT NULL DbType describe the column, but the setter does not
        /// check for null. A null assigned here meets the database constraint only when the row is
        /// submitted.
        /// </summary>
        [Column(Storage = "_Name", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // For strings, != compares contents, so assigning an equal string from another
                // instance raises no events.
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        [Column(Storage = "_DisplayName", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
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

        [Column(Storage = "_DefaultValue", DbType = "NVarChar(MAX)")]
        public string DefaultValue
        {
            get
            {
                return this._DefaultValue;
            }
            set
            {
                if ((this._DefaultValue != value))
                {
                    this.SendPropertyChanging();
                    this._DefaultValue = value;
                    this.SendPropertyChanged("DefaultValue");
                }
            }
        }

        [Column(Storage = "_Description", DbType = "NVarChar(MAX)")]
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
        /// This column is also NOT NULL, like Name and DisplayName, while DefaultValue and
        /// Description may hold null.
        /// </summary>
        [Column(Storage = "_Type", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if ((this._Type != value))
                {
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        [Column(Storage = "_IsOptional", DbType = "Bit NOT NULL")]
        public bool IsOptional
        {
            get
            {
                return this._IsOptional;
            }
            set
            {
                if ((this._IsOptional != value))
                {
                    this.SendPropertyChanging();
                    this._IsOptional = value;
                    this.SendPropertyChanged("IsOptional");
                }
            }
        }

        [Column(Storage = "_IsPassword", DbType = "Bit NOT NULL")]
        public bool IsPassword
        {
            get
            {
                return this._IsPassword;
            }
            set
            {
                if ((this._IsPassword != value))
                {
                    this.SendPropertyChanging();
                    this._IsPassword = value;
                    this.SendPropertyChanged("IsPassword");
                }
            }
        }

        /// <summary>
        /// DependsOn is mapped as NOT NULL, so a parameter with no dependency needs a non-null
        /// value such as an empty string.
        /// </summary>
        [Column(Storage = "_DependsOn", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string DependsOn
        {
            get
            {
                return this._DependsOn;
            }
            set
            {
                if ((this._DependsOn != value))
                {
                    this.SendPropertyChanging();
                    this._DependsOn = value;
                    this.SendPropertyChanged("DependsOn");
                }
            }
        }

        /// <summary>
        /// Not-null integer column. Nothing in this class reads it to sort the child collections.
        /// </summary>
        [Column(Storage = "_OrderIndex", DbType = "Int NOT NULL")]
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

        /// <summary>
        /// Not-null integer column. Nothing in this class checks its value against which child
        /// collections are filled.
        /// </summary>
        [Column(Storage = "_DataSource_Type", DbType = "Int NOT NULL")]
        public int DataSource_Type
        {
            get
            {
                return this._DataSource_Type;
            }
            set
            {
                if ((this._DataSource_Type != value))
                {
                    this.SendPropertyChanging();
                    this._DataSource_Type = value;
                    this.SendPropertyChanged("DataSource_Type");
                }
            }
        }

        [Column(Storage = "_IsVirtual", DbType = "Bit NOT NULL")]
        public bool IsVirtual
        {
            get
            {
                return this._IsVirtual;
            }
            set
            {
                if ((this._IsVirtual != value))
                {
                    this.SendPropertyChanging();
                    this._IsVirtual = value;
                    this.SendPropertyChanged("IsVirtual");
                }
            }
        }

        /// <summary>
        /// != on Nullable&lt;DateTime&gt; counts null and a date as different, so changing from
        /// null to a date, or from a date to null, raises both events. Two nulls count as equal, so
        /// assigning null again raises nothing.
        /// </summary>
        [Column(Storage = "_MinDateValue", DbType = "DateTime")]
        public System.Nullable<System.DateTime> MinDateValue
        {
            get
            {
                return this._MinDateValue;
            }
            set
            {
                // The same lifted comparison applies to every Nullable property below.
                if ((this._MinDateValue != value))
                {
                    this.SendPropertyChanging();
                    this._MinDateValue = value;
                    this.SendPropertyChanged("MinDateValue");
                }
            }
        }

        [Column(Storage = "_MaxDateValue", DbType = "DateTime")]
        public System.Nullable<System.DateTime> MaxDateValue
        {
            get
            {
                return this._MaxDateValue;
            }
            set
            {
                if ((this._MaxDateValue != value))
                {
                    this.SendPropertyChanging();
                    this._MaxDateValue = value;
                    this.SendPropertyChanged("MaxDateValue");
                }
            }
        }

        /// <summary>
        /// Raw foreign key to a parameter group. Null means the parameter belongs to no group.
        /// </summary>
        [Column(Storage = "_ID_WF_Parameter_Group", DbType = "Int")]
        public System.Nullable<int> ID_WF_Parameter_Group
        {
            get
            {
                return this._ID_WF_Parameter_Group;
            }
            set
            {
                if ((this._ID_WF_Parameter_Group != value))
                {
                    // Once the group reference has been loaded or assigned, changing only the raw
                    // key would leave the key and the referenced entity out of step, so the setter
                    // throws instead. To move such a parameter to another group, assign
                    // WF_Parameter_Group. The check runs only when the value differs, so assigning
                    // the same key again does not throw.
                    if (this._WF_Parameter_Group.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ID_WF_Parameter_Group = value;
                    this.SendPropertyChanged("ID_WF_Parameter_Group");
                }
            }
        }

        /// <summary>
        /// A nullable bool gives three states: null, true and false. Each transition between them
        /// raises the events.
        /// </summary>
        [Column(Storage = "_Today", DbType = "Bit")]
        public System.Nullable<bool> Today
        {
            get
            {
                return this._Today;
            }
            set
            {
                if ((this._Today != value))
                {
                    this.SendPropertyChanging();
                    this._Today = value;
                    this.SendPropertyChanged("Today");
                }
            }
        }

        /// <summary>
        /// LDAP, ADUSProp and ADFilter are all optional text columns. The setters store them
        /// exactly as given.
        /// </summary>
        [Column(Storage = "_LDAP", DbType = "NVarChar(MAX)")]
        public string LDAP
        {
            get
            {
                return this._LDAP;
            }
            set
            {
                if ((this._LDAP != value))
                {
                    this.SendPropertyChanging();
                    this._LDAP = value;
                    this.SendPropertyChanged("LDAP");
                }
            }
        }

        [Column(Storage = "_ADUSProp", DbType = "NVarChar(MAX)")]
        public string ADUSProp
        {
            get
            {
                return this._ADUSProp;
            }
            set
            {
                if ((this._ADUSProp != value))
                {
                    this.SendPropertyChanging();
                    this._ADUSProp = value;
                    this.SendPropertyChanged("ADUSProp");
                }
            }
        }

        [Column(Storage = "_ADFilter", DbType = "NVarChar(MAX)")]
        public string ADFilter
        {
            get
            {
                return this._ADFilter;
            }
            set
            {
                if ((this._ADFilter != value))
                {
                    this.SendPropertyChanging();
                    this._ADFilter = value;
                    this.SendPropertyChanged("ADFilter");
                }
            }
        }

        /// <summary>
        /// Holds the child rows whose ID_WF_Parameter equals this ID. The setter calls Assign,
        /// which copies the given items into the existing set, so the instance created in the
        /// constructor, with its callbacks, stays in place.
        /// </summary>
        [Association(Name = "WF_Parameter_WF_Parameter_AD_DataSource", Storage = "_WF_Parameter_AD_DataSource", ThisKey = "ID", OtherKey = "ID_WF_Parameter")]
        public EntitySet<WF_Parameter_AD_DataSource> WF_Parameter_AD_DataSource
        {
            get
            {
                return this._WF_Parameter_AD_DataSource;
            }
            set
            {
                this._WF_Parameter_AD_DataSource.Assign(value);
            }
        }

        [Association(Name = "WF_Parameter_WF_Parameter_Config", Storage = "_WF_Parameter_Config", ThisKey = "ID", OtherKey = "ID_WF_Parameter")]
        public EntitySet<WF_Parameter_Config> WF_Parameter_Config
        {
            get
            {
                return this._WF_Parameter_Config;
            }
            set
            {
                this._WF_Parameter_Config.Assign(value);
            }
        }

        [Association(Name = "WF_Parameter_WF_Parameter_Powershell", Storage = "_WF_Parameter_Powershell", ThisKey = "ID", OtherKey = "ID_WF_Parameter")]
        public EntitySet<WF_Parameter_Powershell> WF_Parameter_Powershell
        {
            get
            {
                return this._WF_Parameter_Powershell;
            }
            set
            {
                this._WF_Parameter_Powershell.Assign(value);
            }
        }

        /// <summary>
        /// SQL data-source children join on their ID_WorkflowParameter column rather than
        /// ID_WF_Parameter, so queries and inserts for this set use that column name.
        /// </summary>
        [Association(Name = "WF_Parameter_WF_Parameter_SQL_DataSource", Storage = "_WF_Parameter_SQL_DataSource", ThisKey = "ID", OtherKey = "ID_WorkflowParameter")]
        public EntitySet<WF_Parameter_SQL_DataSource> WF_Parameter_SQL_DataSource
        {
            get
            {
                return this._WF_Parameter_SQL_DataSource;
            }
            set
            {
                this._WF_Parameter_SQL_DataSource.Assign(value);
            }
        }

        [Association(Name = "WF_Parameter_WF_Parameter_SSH", Storage = "_WF_Parameter_SSH", ThisKey = "ID", OtherKey = "ID_WF_Parameter")]
        public EntitySet<WF_Parameter_SSH> WF_Parameter_SSH
        {
            get
            {
                return this._WF_Parameter_SSH;
            }
            set
            {
                this._WF_Parameter_SSH.Assign(value);
            }
        }

        /// <summary>
        /// Test-value children join on ID_Dependency rather than ID_WF_Parameter. A test value
        /// belongs to this set when its ID_Dependency equals this parameter's ID.
        /// </summary>
        [Association(Name = "WF_Parameter_WF_Parameter_TestValue", Storage = "_WF_Parameter_TestValue", ThisKey = "ID", OtherKey = "ID_Dependency")]
        public EntitySet<WF_Parameter_TestValue> WF_Parameter_TestValue
        {
            get
            {
                return this._WF_Parameter_TestValue;
            }
            set
            {
                this._WF_Parameter_TestValue.Assign(value);
            }
        }

        [Association(Name = "WF_Parameter_WF_Parameter_Value", Storage = "_WF_Parameter_Value", ThisKey = "ID", OtherKey = "ID_WF_Parameter")]
        public EntitySet<WF_Parameter_Value> WF_Parameter_Value
        {
            get
            {
                return this._WF_Parameter_Value;
            }
            set
            {
                this._WF_Parameter_Value.Assign(value);
            }
        }

        [Association(Name = "WF_Parameter_WF_Parameter_VMPicker_DataSource", Storage = "_WF_Parameter_VMPicker_DataSource", ThisKey = "ID", OtherKey = "ID_WF_Parameter")]
        public EntitySet<WF_Parameter_VMPicker_DataSource> WF_Parameter_VMPicker_DataSource
        {
            get
            {
                return this._WF_Parameter_VMPicker_DataSource;
            }
            set
            {
                this._WF_Parameter_VMPicker_DataSource.Assign(value);
            }
        }

        [Association(Name = "WF_Parameter_WF_Parameter_VMwareHostPicker_DataSource", Storage = "_WF_Parameter_VMwareHostPicker_DataSource", ThisKey = "ID", OtherKey = "ID_WF_Parameter")]
        public EntitySet<WF_Parameter_VMwareHostPicker_DataSource> WF_Parameter_VMwareHostPicker_DataSource
        {
            get
            {
                return this._WF_Parameter_VMwareHostPicker_DataSource;
            }
            set
            {
                this._WF_Parameter_VMwareHostPicker_DataSource.Assign(value);
            }
        }

        /// <summary>
        /// WMI data-source children also join on ID_WorkflowParameter, like the SQL data-source
        /// set.
        /// </summary>
        [Association(Name = "WF_Parameter_WF_Parameter_WMI_DataSource", Storage = "_WF_Parameter_WMI_DataSource", ThisKey = "ID", OtherKey = "ID_WorkflowParameter")]
        public EntitySet<WF_Parameter_WMI_DataSource> WF_Parameter_WMI_DataSource
        {
            get
            {
                return this._WF_Parameter_WMI_DataSource;
            }
            set
            {
                this._WF_Parameter_WMI_DataSource.Assign(value);
            }
        }

        /// <summary>
        /// IsForeignKey marks this side as the one that holds the key. ThisKey
        /// ID_WF_Parameter_Group matches the group's Id, and the delete rule recorded for the
        /// association is CASCADE.
        /// </summary>
        [Association(Name = "WF_Parameter_Group_WF_Parameter", Storage = "_WF_Parameter_Group", ThisKey = "ID_WF_Parameter_Group", OtherKey = "Id", IsForeignKey = true, DeleteRule = "CASCADE")]
        public WF_Parameter_Group WF_Parameter_Group
        {
            get
            {
                return this._WF_Parameter_Group.Entity;
            }
            set
            {
                WF_Parameter_Group previousValue = this._WF_Parameter_Group.Entity;
                // The body runs when the value differs or when the reference was never loaded or
                // assigned. Assigning null to an unloaded reference therefore still goes through
                // and marks the reference as assigned.
                if (((previousValue != value)
                            || (this._WF_Parameter_Group.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before the old group's collection is updated, so the
                        // reference already reads null while Remove runs.
                        this._WF_Parameter_Group.Entity = null;
                        previousValue.WF_Parameter.Remove(this);
                    }
                    // Example: moving a parameter from group 3 to group 5 clears Entity, removes
                    // the parameter from group 3's collection, sets Entity to group 5, adds the
                    // parameter to group 5's collection and sets the key to 5. Only one
                    // PropertyChanged event fires, named WF_Parameter_Group.
                    this._WF_Parameter_Group.Entity = value;
                    if ((value != null))
                    {
                        value.WF_Parameter.Add(this);
                        // The key field is written directly rather than through
                        // ID_WF_Parameter_Group. That setter would throw here, because Entity has
                        // just been assigned.
                        this._ID_WF_Parameter_Group = value.Id;
                    }
                    else
                    {
                        // Clearing the group also clears the foreign key to null, so saving
                        // removes the parameter from any group.
                        this._ID_WF_Parameter_Group = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("WF_Parameter_Group");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with the shared empty-name args. The null check means an object
        /// with no subscribers, such as one not attached to a DataContext, raises nothing. It is
        /// virtual, so a derived class can change how the event is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, this one allocates new args on each call so it can carry the
        /// property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when a child is added to the AD data-source set. It first raises PropertyChanging
        /// on this parent, then points the child's WF_Parameter property at this object. Every
        /// attach callback below follows the same two steps.
        /// </summary>
        private void attach_WF_Parameter_AD_DataSource(WF_Parameter_AD_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        /// <summary>
        /// Runs when a child is removed from the set. It raises PropertyChanging on this parent,
        /// then sets the child's WF_Parameter to null. Every detach callback below does the same.
        /// </summary>
        private void detach_WF_Parameter_AD_DataSource(WF_Parameter_AD_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_Config(WF_Parameter_Config entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_Config(WF_Parameter_Config entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_Powershell(WF_Parameter_Powershell entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_Powershell(WF_Parameter_Powershell entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_SQL_DataSource(WF_Parameter_SQL_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_SQL_DataSource(WF_Parameter_SQL_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_SSH(WF_Parameter_SSH entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_SSH(WF_Parameter_SSH entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        /// <summary>
        /// Test values get the same treatment as the other children, even though their join column
        /// is ID_Dependency.
        /// </summary>
        private void attach_WF_Parameter_TestValue(WF_Parameter_TestValue entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_TestValue(WF_Parameter_TestValue entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_Value(WF_Parameter_Value entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_Value(WF_Parameter_Value entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_VMPicker_DataSource(WF_Parameter_VMPicker_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_VMPicker_DataSource(WF_Parameter_VMPicker_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_VMwareHostPicker_DataSource(WF_Parameter_VMwareHostPicker_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        private void detach_WF_Parameter_VMwareHostPicker_DataSource(WF_Parameter_VMwareHostPicker_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }

        private void attach_WF_Parameter_WMI_DataSource(WF_Parameter_WMI_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = this;
        }

        /// <summary>
        /// Last of the detach callbacks. Like the others, it does not touch the child's key column
        /// directly and only assigns null to the child's WF_Parameter property.
        /// </summary>
        private void detach_WF_Parameter_WMI_DataSource(WF_Parameter_WMI_DataSource entity)
        {
            this.SendPropertyChanging();
            entity.WF_Parameter = null;
        }
    }
}
