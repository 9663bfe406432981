/*
 * Wraps service objects (tenants, workflow categories, timestamps, profiles, global variables,
 * scripts and snippets) in models that raise PropertyChanged, so WPF bindings follow each edit.
 * TenantModel gathers the wrapped lists for one tenant, along with flags such as MakeActive and
 * SameForAll. Items that may clash derive from BaseModel, which holds a Conflict flag, an Action
 * string taken from TenantModel.ConflictAction names, a Completed flag and a Source text.
 * WorkflowCategoryModel builds a tree by wrapping sub-categories recursively. Every setter stores
 * the value and then raises the event with the property name as a literal string, so renaming a
 * property also means renaming that string.
 */
using MahApps.Metro.Controls;
using System.ComponentModel;
using Xceed.Wpf.Toolkit;
using MessageBox = System.Windows.MessageBox;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.UserControls;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using SortDescription = System.ComponentModel.SortDescription;
using SortDescriptionCollection = System.ComponentModel.SortDescriptionCollection;
using System.Runtime.CompilerServices;
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Tracks one operation for an ID. Only Done raises PropertyChanged, so a bound view updates
    /// when an item is marked done but not when ID or Operation change after construction.
    /// </summary>
    public class ToDoItemModel : INotifyPropertyChanged
    {

        public int ID { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name; the null check skips the call when nothing
        /// is subscribed.
        /// </summary>
        public void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
        }

        /// <summary>
        /// The tenantID argument is stored as ID.
        /// </summary>
        public ToDoItemModel(int tenantID, string operation)
        {
            this.ID = tenantID;
            this.Operation = operation;
        }
        public string Operation { get; set; }
        bool _Done;
        public bool Done
        {
            get { return _Done; }
            set
            {
                _Done = value;
                OnPropertyChanged("Done");
            }
        }

    }
    /// <summary>
    /// Groups what is shown for one tenant: the service Tenant_DTO, its wrapped categories,
    /// scripts, variables, profiles and snippets, a destination category and several UI flags.
    /// </summary>
    public class TenantModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The choices for a clashing item. Models keep the choice as the enum's ToString text, for
        /// example "Overwrite", in BaseModel.Action.
        /// </summary>
        public enum ConflictAction { Add, Overwrite, Skip }
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
        }
        /// <summary>
        /// The four Snippet and Matching lists start empty, while Categories, Scripts,
        /// GlobalVariables, Profiles and Snippets below stay null until assigned.
        /// </summary>
        public List<GVModel> SnippetGVs { get; set; } = new List<GVModel>();
        public List<ScriptModel> SnippetScripts { get; set; } = new List<ScriptModel>();
        public List<CScript> MatchingScripts { get; set; } = new List<CScript>();
        public List<CVariable> MatchingGVs { get; set; } = new List<CVariable>();
        /// <summary>
        /// Private auto-property that serves as the backing store for TenantName.
        /// </summary>
        string _TenantName { get; set; }
        public string TenantName
        {
            get { return _TenantName; }
            set
            {
                _TenantName = value;
                OnPropertyChanged("TenantName");
            }
        }
        public AdministrationService.Tenant_DTO Tenant { get; set; }
        public WorkflowTimestampModel Timestamp { get; set; }
        public AdministrationService.WorkflowCategory DestinationCategory { get; set; }
        public List<WorkflowCategoryModel> Categories { get; set; }
        public List<ScriptModel> Scripts { get; set; }
        public List<GVModel> GlobalVariables { get; set; }
        public List<ProfileModel> Profiles { get; set; }
        public List<SnippetModel> Snippets { get; set; }
        private bool _makeActive;
        public bool MakeActive
        {
            get { return _makeActive; }
            set
            {
                _makeActive = value;
                OnPropertyChanged("MakeActive");
            }
        }
        private bool _sameForAll;
        public bool SameForAll
        {
            get { return _sameForAll; }
            set
            {
                _sameForAll = value;
                OnPropertyChanged("SameForAll");
            }
        }

        private Visibility _Visibility;
        public Visibility Visibility
        {
            get { return _Visibility; }
            set
            {
                _Visibility = value;
                OnPropertyChanged("Visibility");
            }
        }
        /// <summary>
        /// Only this assembly can replace the sequence, but any caller can read it.
        /// </summary>
        public IEnumerable<SnippetModel> SnippetsList { get; internal set; }
    }
    /// <summary>
    /// Shared state for items that may clash with existing ones; each of its four properties raises
    /// PropertyChanged when set.
    /// </summary>
    public abstract class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
        }

        /// <summary>
        /// Starts empty rather than null, so Source reads as "" until it is set.
        /// </summary>
        private string _source = string.Empty;

        private bool _Conflict;
        public bool Conflict
        {
            get { return _Conflict; }
            set
            {
                _Conflict = value;
                OnPropertyChanged("Conflict");
            }
        }

        /// <summary>
        /// Private auto-property used as backing store. It starts null, so Action stays null for
        /// models built without an action, such as those from the parameterless GVModel and
        /// ScriptModel constructors.
        /// </summary>
        string _Action { get; set; }
        public string Action
        {
            get { return _Action; }
            set
            {
                _Action = value;
                OnPropertyChanged("Action");
            }
        }
        private bool _completed;

        public bool Completed
        {
            get { return _completed; }
            set
            {
                _completed = value;
                OnPropertyChanged("Completed");
            }
        }

        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                OnPropertyChanged("Source");
            }
        }
    }
    /// <summary>
    /// Wraps a service WorkflowCategory and mirrors its sub-category tree as nested models, with
    /// expansion and selection flags that notify bindings.
    /// </summary>
    public class WorkflowCategoryModel : INotifyPropertyChanged
    {
        #region Public Methods and Operators

        public AdministrationService.WorkflowCategory Base { get; set; }
        public List<WorkflowCategoryModel> WorkflowSubCategories { get; set; }
        #endregion
        #region Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Methods

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion
        /// <summary>
        /// Each sub-category gets its own model, which wraps its own children in turn, so every
        /// level is covered. If category is null, Base becomes null and reading its sub-categories
        /// throws inside the try; the message goes to the console and the list stays empty. Any
        /// other failure leaves the list with the children added before it.
        /// </summary>
        public WorkflowCategoryModel(AdministrationService.WorkflowCategory category)
        {
            Base = category;
            WorkflowSubCategories = new List<WorkflowCategoryModel>();
            try
            {
                if (category.WorkflowSubCategories != null && category.WorkflowSubCategories.Any())
                    foreach (var wsc in category.WorkflowSubCategories)
                    {
                        WorkflowSubCategories.Add(new WorkflowCategoryModel(wsc));
                    }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private bool isNodeExpanded;
        private bool isSelected;

        public bool IsNodeExpanded
        {
            get { return this.isNodeExpanded; }
            set
            {
                this.isNodeExpanded = value;
                this.OnPropertyChanged("IsNodeExpanded");
            }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
    public class WorkflowTimestampModel : BaseModel
    {

        public WorkflowTimestampModel(AdministrationService.WorkflowTimestamp workflowTimestamp)
        {
            this.WorkflowTimestamp = workflowTimestamp;
        }

        public AdministrationService.WorkflowTimestamp WorkflowTimestamp { get; set; }
    }
    /// <summary>
    /// Adds a selection flag to the BaseModel state for one workflow profile.
    /// </summary>
    public class ProfileModel : BaseModel
    {
        private bool isSelected;

        public ProfileModel(AdministrationService.WorkflowProfile profile)
        {
            this.Profile = profile;
        }

        public AdministrationService.WorkflowProfile Profile { get; set; }

        #region Interface Implementation

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        #endregion
    }
    public class GVModel : BaseModel
    {
        /// <summary>
        /// Leaves Variable and Action null; Source stays "" from BaseModel.
        /// </summary>
        public GVModel()
        {

        }
        /// <summary>
        /// A null action becomes "Overwrite" and a null source becomes "", so Add or Skip are
        /// chosen only when passed explicitly.
        /// </summary>
        public GVModel(AdministrationService.CVariable variable, bool conflict, string action, string source)
        {
            Variable = variable;
            Conflict = conflict;
            Action = action ?? TenantModel.ConflictAction.Overwrite.ToString();
            Source = source ?? "";
        }
        public AdministrationService.CVariable Variable { get; set; }
    }
    public class SnippetModel : BaseModel
    {
        /// <summary>
        /// Unlike GVModel and ScriptModel, a missing action defaults to "Add". Items starts as an
        /// empty list of child snippet models, and SnippetTimestamp stays null until set.
        /// </summary>
        public SnippetModel(WfSnippet snippet, bool conflict, string action = null)
        {
            Snippet = snippet;
            Conflict = conflict;
            Action = action ?? TenantModel.ConflictAction.Add.ToString();
            Items = new List<SnippetModel>();
        }
        public WfSnippet Snippet { get; set; }
        public WorkflowTimestamp SnippetTimestamp { get; set; }
        public List<SnippetModel> Items { get; set; }
    }
    public class ScriptModel : BaseModel
    {
        public ScriptModel()
        {

        }
        /// <summary>
        /// Same defaults as GVModel: a null action gives "Overwrite" and a null source gives "".
        /// </summary>
        public ScriptModel(AdministrationService.CScript script, bool conflict, string action, string source)
        {
            Script = script;
            Conflict = conflict;
            Action = action ?? TenantModel.ConflictAction.Overwrite.ToString();
            Source = source ?? "";
        }
        public AdministrationService.CScript Script { get; set; }
    }
}
