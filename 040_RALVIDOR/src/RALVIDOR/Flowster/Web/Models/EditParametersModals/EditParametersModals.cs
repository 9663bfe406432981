/*
 * Defines the view models that the parameter-editing dialogs bind to, one class per parameter kind
 * or data source. Most settings arrive as raw strings, and switch-like ones are read through
 * computed booleans that are true only when the string is exactly "on"; null, empty or any other
 * text gives false. EditParameterBase, GridParameterBase and ObjectSelectorBaseVM hold the options
 * shared by list, grid and selector kinds, and each derived class adds the connection or script
 * fields of one source. Apart from these flags and one alias, the classes hold no logic.
 */
using RALVIDOR.Flowster.Web.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RALVIDOR.Flowster.Web.Models.EditParametersModals
{
    /// <summary>
    /// Options shared by the list-style parameter dialogs; every flag here is recomputed from its
    /// string on each read, so changing the string changes the flag at once.
    /// </summary>
    public class EditParameterBase
    {
        /// <summary>
        /// IsListview and IsListView are separate properties because C# names are case-sensitive;
        /// HasListView reads only IsListView, so a value bound to IsListview does not affect it.
        /// </summary>
        public string IsListview { get; set; }
        public string MinMaxInterval { get; set; }

        public int Id { get; set; }

        public int Rows { get; set; }

        public string Name { get; set; }

        public string ReadOnly { get; set; }

        public string Hidden { get; set; }

        public string MultipleValues { get; set; }
        public string IsListView { get; set; }

        /// <summary>
        /// MinNumber and MaxNumber are kept as strings, like MinMaxInterval, so they are neither
        /// parsed nor range-checked here.
        /// </summary>
        public string MinNumber { get; set; }

        public string MaxNumber { get; set; }

        public string DistinctValues { get; set; }

        public bool HasDistinctValues => DistinctValues == "on";
        public bool HasListView => IsListView == "on";

        public bool HasMultipleValues => MultipleValues == "on";

        public bool IsHidden => @Hidden == "on";

        public bool IsReadonly => @ReadOnly == "on";

    }

    /// <summary>
    /// Stands alone rather than deriving from EditParameterBase, so it carries none of the shared
    /// list options.
    /// </summary>
    public class FileBrowserVM
    {
        public int Id { get; set; }
        public string OnStartTaskUpload { get; set; }
        public bool HasOnStartTaskUpload => OnStartTaskUpload == "on";
    }

    /// <summary>
    /// Directory source settings: a single LDAP string, unlike the string array in
    /// ADObjectSelectorModal, plus a filter and three attribute or property names.
    /// </summary>
    public class FromActiveDirectory : EditParameterBase
    {
        public string LDAP { get; set; }
        public string AdFilter { get; set; }
        public string AttributeName { get; set; }
        public string DisplayProperty { get; set; }
        public string SentProperty { get; set; }
    }

    public class FromCustomValues : EditParameterBase
    {
        /// <summary>
        /// This Id hides the inherited EditParameterBase.Id; a reference typed as the base class
        /// reads and writes the other property, so the two can hold different values.
        /// </summary>
        public int Id { get; set; }
        public string DisplayValues { get; set; }
    }

    public class FromDatabaseVM : EditParameterBase
    {
        public string ConnectionString { get; set; }
        public string Script { get; set; }
    }

    /// <summary>
    /// FromJavaScriptVM and FromPythonScriptVM have the same three fields; Separator also appears
    /// on FromSSHVM, and DisplaySentValueSeparator also on FromPowerShellVM and FromSSHVM.
    /// </summary>
    public class FromJavaScriptVM : EditParameterBase
    {
        public string Script { get; set; }
        public string Separator { get; set; }
        public string DisplaySentValueSeparator { get; set; }
    }

    /// <summary>
    /// Remote script source: user name, password and machine travel together with the script text.
    /// </summary>
    public class FromPowerShellVM : EditParameterBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string Script { get; set; }
        public string DisplaySentValueSeparator { get; set; }

        /// <summary>
        /// Only another name for the inherited HasMultipleValues, so both always agree.
        /// </summary>
        public bool PSMultipleValues => HasMultipleValues;
    }

    public class FromPythonScriptVM : EditParameterBase
    {
        public string Script { get; set; }
        public string Separator { get; set; }
        public string DisplaySentValueSeparator { get; set; }
    }

    /// <summary>
    /// Besides user, password and machine it carries a certificate file, a
    /// GlobalVariableCertificate string and a passphrase; HasInteractivity follows the same "on"
    /// rule as the other flags.
    /// </summary>
    public class FromSSHVM : EditParameterBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string Script { get; set; }
        public string Separator { get; set; }
        public string CertificateFile { get; set; }
        public string Interactivity { get; set; }
        public string GlobalVariableCertificate { get; set; }
        public string DisplaySentValueSeparator { get; set; }
        public string Passphrase { get; set; }

        public bool HasInteractivity => Interactivity == "on";

    }

    /// <summary>
    /// Reuses the user, password and machine trio and holds its text in Script, while the grid
    /// variant GridParameterWMI uses a Query property instead.
    /// </summary>
    public class FromWMIVM : EditParameterBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string Script { get; set; }
    }

    /// <summary>
    /// Each DataSet entry pairs a key with a list of strings; MaxRows and MaxValues here are ints,
    /// unlike the string MaxRows of GridParameterBase.
    /// </summary>
    public class GridData
    {
        public List<KeyValuePair<string, List<string>>> DataSet { get; set; }
        public int MaxRows { get; set; }
        public int MaxValues { get; set; }
        public List<string> RawList { get; set; }
    }

    /// <summary>
    /// Options shared by every grid source. Row limits and counts stay strings and are not parsed
    /// here, and only MultipleRowsInOneCell has a computed flag, so IsReadOnly, AutoSelect,
    /// MultiSelect and the button switches are left as raw strings for the reader to test.
    /// </summary>
    public class GridParameterBase
    {
        public int Id { get; set; }
        public string Separator { get; set; }
        public string IsReadOnly { get; set; }
        public string AutoSelect { get; set; }
        public string MinRows { get; set; }
        public string MaxRows { get; set; }
        public string Columns { get; set; }
        public string Command { get; set; }
        public string Script { get; set; }
        public string MultiSelect { get; set; }
        public string MaxNumberOfSelectedRows { get; set; }
        public string DropDownListSeparator { get; set; }
        public string DropDownListContent { get; set; }
        public string AllGridData { get; set; }
        public string AllowAddButton { get; set; }
        public string AllowRemoveButton { get; set; }
        public string MultipleRowsInOneCell { get; set; }

        public bool HasMultipleRowsInOneCell => MultipleRowsInOneCell == "on";
     
    }

    /// <summary>
    /// Redeclares Script and hides GridParameterBase.Script; through a base-typed reference the
    /// inherited, separate property is used.
    /// </summary>
    public class GridParameterJavaScript : GridParameterBase
    {
        public string Script { get; set; }
    }

    public class GridParameterPS : GridParameterBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
    }

    /// <summary>
    /// Like GridParameterJavaScript, redeclares Script and so hides the inherited one.
    /// </summary>
    public class GridParameterPythonScript : GridParameterBase
    {
        public string Script { get; set; }
    }

    public class GridParameterSQL : GridParameterBase
    {
        public string ConnectionString { get; set; }
    }

    /// <summary>
    /// Mirrors the connection fields of FromSSHVM, except that Script and Separator come from
    /// GridParameterBase and DisplaySentValueSeparator is absent.
    /// </summary>
    public class GridParameterSSH : GridParameterBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string CertificateFile { get; set; }
        public string Interactivity { get; set; }
        public string GlobalVariableCertificate { get; set; }
        public string Passphrase { get; set; }

        public bool HasInteractivity => Interactivity == "on";
    }

    public class GridParameterWMI : GridParameterBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string Query { get; set; }
    }

    /// <summary>
    /// Host and credentials only; a standalone class with no shared base.
    /// </summary>
    public class HyperVV2Modal
    {
        public int Id { get; set; }
        public string Host { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Script text plus its own JSSeparator, which is separate from the display and sent-value
    /// separators on the base.
    /// </summary>
    public class JavaScriptObjectSelector : ObjectSelectorBaseVM
    {
        public string JavaScript { get; set; }
        public string JSSeparator { get; set; }
    }

    /// <summary>
    /// Settings shared by every object selector source. MinValue and MaxValue are ints, unlike most
    /// settings here, and multiple selection is on only when SelectionType is exactly "on".
    /// </summary>
    public class ObjectSelectorBaseVM
    {
        public int Id { get; set; }
        public string DataSourceType { get; set; }
        public string SelectionType { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public string AutoSearch { get; set; }
        public string AllowDuplicates { get; set; }

        public bool AutoSearchValue => AutoSearch == "on";
        public bool AllowDuplicatesValue => AllowDuplicates == "on";
        /// <summary>
        /// Two independent strings; no flag is computed from either of them.
        /// </summary>
        public string DisplaySentValueSeparator { get; set; }
        public string DisplaySentValueSeparatorDataSource { get; set; }
        public bool HasMultipleSelection => SelectionType == "on";

        public string CrossMatch { get; set; }
        
        public bool HasCrossMatch => CrossMatch == "on";

        public string KeepSelectedItems { get; set; }
        public bool HasKeepSelectedItems => KeepSelectedItems == "on";
    }

    /// <summary>
    /// The character-class switches are real bools, whereas Length and MaximumLength are strings
    /// that are not parsed here, and ExactLength is a separate bool. InvalidMessage is a jagged
    /// array, so each inner array can have its own length.
    /// </summary>
    public class PasswordComplexity
    {
        public bool HasUpperCase { get; set; }
        public bool HasLowerCase { get; set; }
        public bool HasDigits { get; set; }
        public bool HasMinus { get; set; }
        public bool HasUnderline { get; set; }
        public bool HasSpace { get; set; }
        public bool HasSpecialCharacters { get; set; }
        public bool HasBrackets { get; set; }
        public bool HasHighAnsi { get; set; }
        public string Length { get; set; }
        public bool ExactLength { get; set; }
        public string MaximumLength { get; set; }
        public string[][] InvalidMessage { get; set; }
    }

    /// <summary>
    /// Unlike PasswordComplexity, its switches are posted strings read through the "on" flags, and
    /// the complexity rules travel as the single Complexity string.
    /// </summary>
    public class PasswordModal
    {
        public string Value { get; set; }
        public bool HasComplexityCheck => ComplexityCheck == "on";
        public string Complexity { get; set; }
        public bool HasPasswordConfirm => ConfirmCheck == "on";
        public bool HasPasswordHide => PasswordHideCheck == "on";
        public string ComplexityCheck { get; set; }
        public string ConfirmCheck { get; set; }
        public string PasswordHideCheck { get; set; }
    }

    public class PowerShellObjectSelector : ObjectSelectorBaseVM
    {
        public string PSUsername { get; set; }
        public string PSPassword { get; set; }
        public string PSMachine { get; set; }
        public string PSScript { get; set; }
    }

    /// <summary>
    /// Has the same credential fields as GridParameterPS and also redeclares Script, hiding
    /// GridParameterBase.Script.
    /// </summary>
    public class PSGridModal : GridParameterBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string Script { get; set; }
    }

    public class PythonScriptObjectSelector : ObjectSelectorBaseVM
    {
        public string PythonScript { get; set; }
        public string PYSeparator { get; set; }
    }

    /// <summary>
    /// Every slider setting is a string, the numeric bounds and step included, and there are no
    /// computed flags, so NumericCheckbox and SliderType are left for the reader to interpret.
    /// </summary>
    public class SliderModal
    {
        public string StartValueNumericSlider { get; set; }

        public string StartValueTextSlider { get; set; }

        public string NumericCheckbox { get; set; }

        public string SliderType { get; set; }

        public string MinVal { get; set; }

        public string MaxVal { get; set; }

        public string StepVal { get; set; }

        public string Values { get; set; }

        public int Id { get; set; }
    }

    public class SQLObjectSelector : ObjectSelectorBaseVM
    {
        public string ConnectionString { get; set; }
        public string SQLScript { get; set; }
    }

    /// <summary>
    /// Prefixed credential and script fields, plus the certificate, passphrase and interactivity
    /// settings also found on FromSSHVM and GridParameterSSH.
    /// </summary>
    public class SSHObjectSelector : ObjectSelectorBaseVM
    {
        public string SSHUsername { get; set; }
        public string SSHPassword { get; set; }
        public string SSHMachine { get; set; }
        public string SSHScript { get; set; }
        public string SSHSeparator { get; set; }
        public string CertificateFile { get; set; }
        public string Interactivity { get; set; }
        public string GlobalVariableCertificate { get; set; }

        public string Passphrase { get; set; }

        public bool HasInteractivity => Interactivity == "on";
    }

    /// <summary>
    /// NumberOfRows is separate from the inherited Rows, and DefaultValue acts as a switch here:
    /// HasDefaultValue is true only when it is "on".
    /// </summary>
    public class StandardTextboxVM : EditParameterBase
    {
        public int NumberOfRows { get; set; }
        public string TextLength { get; set; }

        public string DefaultValue { get; set; }

        public string Domain { get; set; }
        public string AdAutocomplete { get; set; }
        public string AdValidation { get; set; }
        public string ReadOnlyDefaultValue { get; set; }
        public string ReadOnlyHiddenValue { get; set; }
        public string AdDomainValue { get; set; }
        public string AdDomain { get; set; }

        /// <summary>
        /// The ?? "" fallback turns null into an empty string first; the result matches the plain
        /// comparison in HasAdValidation, since null never equals "on".
        /// </summary>
        public bool HasReadOnlyDefaultValue => (ReadOnlyDefaultValue ?? "") == "on";

        public bool HasReadOnlyHiddenValue => (ReadOnlyHiddenValue ?? "") == "on";

        public bool HasDefaultValue => (DefaultValue ?? "") == "on";
        public bool HasAdValidation => AdValidation == "on";
        public bool HasAdAutocomplete => (AdAutocomplete ?? "") == "on";

        public bool HasTextLength => (TextLength ?? "") == "on";
    }

    /// <summary>
    /// The selectable items are given directly as a string array.
    /// </summary>
    public class StaticObjectSelectorModal : ObjectSelectorBaseVM
    {
        public string[] StaticItems { get; set; }
    }

    /// <summary>
    /// Type and SelectedIndex stay strings; only Hidden has a computed flag.
    /// </summary>
    public class SystemInfoModal
    {
        public int Id { get; set; }
        public string Hidden { get; set; }
        public string Type { get; set; }
        public string SelectedIndex { get; set; }
        public bool IsHidden => Hidden == "on";
    }

    public class TermsOfUseVM
    {
        public int Id { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// A reduced counterpart of DatePickerModal: it has no range, time-selection or not-allow
    /// switches and no DefaultValue.
    /// </summary>
    public class TimePickerModal
    {
        public int Id { get; set; }
        public string CurrentTime { get; set; }
        public string BlankTime { get; set; }
        /// <summary>
        /// HasSpecificTime reads SpecificTime, not SpecificValue, which has no flag.
        /// </summary>
        public string SpecificValue { get; set; }

        public string SpecificTime { get; set; }

        //for rendering compatibility
        public string RenderingEnabled { get; set; }
        public string RenderingDisabled { get; set; }
        public string RenderingHidden { get; set; }

        public string ScriptEnabled { get; set; }
        public string ScriptType { get; set; }
        public string ScriptValue { get; set; }
        public string ScriptMachine { get; set; }
        public string ScriptPassword { get; set; }
        public string ScriptUser { get; set; }
        public bool HasScript => ScriptEnabled == "on";

        public bool HasCurrentTime => CurrentTime == "on";
        public bool HasBlankTime => BlankTime == "on";
        
        public bool HasSpecificTime => SpecificTime == "on";
        //for rendering compatibility

        public bool HasRenderingEnabled => RenderingEnabled == "on";
        public bool HasRenderingDisabled => RenderingDisabled == "on";
        public bool HasRenderingHidden => RenderingHidden == "on";
    }

    /// <summary>
    /// Http and Https are independent switches, so both, either or neither can be on; Port is an
    /// int that stays 0 unless it is set.
    /// </summary>
    public class VMWareModal
    {
        public int Id { get; set; }
        public string Http { get; set; }
        public string Https { get; set; }
        public string URL { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Datacenter { get; set; }
        public string Attributes { get; set; }
        public bool HasHttps => Https == "on";
        public bool HasHttp => Http == "on";

        /// <summary>
        /// FullPath, FolderID, RecursiveSearch and Templates are switches read through the Has
        /// flags, while FullPathValue is a separate string with no flag.
        /// </summary>
        public string FullPath { get; set; }
        
        public string FolderID { get; set; }
        
        public string RecursiveSearch { get; set; }
        
        public string Templates { get; set; }
        
        public string FullPathValue { get; set; }
        
        public bool HasFullPath => FullPath == "on";
        
        public bool HasFolderID => FolderID == "on";
        
        public bool HasRecursiveSearch => RecursiveSearch == "on";
        
        public bool HasTemplates => Templates == "on";
    }
}
