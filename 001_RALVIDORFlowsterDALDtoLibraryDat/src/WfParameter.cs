using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameter
    {
        public WfParameter()
        {
            WfParameterTranslations = new HashSet<WfParameterTranslation>();
            WfParameterAdDataSource = new HashSet<WfParameterAdDataSource>();
            WfParameterConfig = new HashSet<WfParameterConfig>();
            WfParameterPowershell = new HashSet<WfParameterPowershell>();
            WfParameterSqlDataSource = new HashSet<WfParameterSqlDataSource>();
            WfParameterSsh = new HashSet<WfParameterSsh>();
            WfParameterTestValue = new HashSet<WfParameterTestValue>();
            WfParameterValue = new HashSet<WfParameterValue>();
            WfParameterVmpickerDataSource = new HashSet<WfParameterVmpickerDataSource>();
            WfParameterVmwareHostPickerDataSource = new HashSet<WfParameterVmwareHostPickerDataSource>();
            WfParameterWmiDataSource = new HashSet<WfParameterWmiDataSource>();
            WfParameterJavaScriptDataSource = new HashSet<WfParameterJavaScriptDataSource>();
            WfParameterPythonDataSource = new HashSet<WfParameterPythonDataSource>();
        }

        public int Id { get; set; }
        public string Adfilter { get; set; }
        public string Adusprop { get; set; }
        public int DataSourceType { get; set; }
        public string DefaultValue { get; set; }
        public string DependsOn { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public int IdCustomControlType { get; set; }
        public int? IdWfParameterGroup { get; set; }
        public int IdWfTimestamp { get; set; }
        public string InputScript { get; set; }
        public int? InputVariable { get; set; }
        public bool IsOptional { get; set; }
        public bool IsPassword { get; set; }
        public bool IsVirtual { get; set; }
        public string Ldap { get; set; }
        public DateTime? MaxDateValue { get; set; }
        public DateTime? MinDateValue { get; set; }
        public string Name { get; set; }
        public int OrderIndex { get; set; }
        public string OutputScript { get; set; }
        public int? OutputVariable { get; set; }
        public bool? Today { get; set; }
        public string Type { get; set; }
        public bool? IsHidden { get; set; }

        public WfParameterGroup WfParameterGroup { get; set; }
        public ICollection<WfParameterTranslation> WfParameterTranslations { get; set; }
        public ICollection<WfParameterAdDataSource> WfParameterAdDataSource { get; set; }
        public ICollection<WfParameterConfig> WfParameterConfig { get; set; }
        public ICollection<WfParameterPowershell> WfParameterPowershell { get; set; }
        public ICollection<WfParameterSqlDataSource> WfParameterSqlDataSource { get; set; }
        public ICollection<WfParameterSsh> WfParameterSsh { get; set; }
        public ICollection<WfParameterTestValue> WfParameterTestValue { get; set; }
        public ICollection<WfParameterValue> WfParameterValue { get; set; }
        public ICollection<WfParameterVmpickerDataSource> WfParameterVmpickerDataSource { get; set; }
        public ICollection<WfParameterVmwareHostPickerDataSource> WfParameterVmwareHostPickerDataSource { get; set; }
        public ICollection<WfParameterWmiDataSource> WfParameterWmiDataSource { get; set; }
        public ICollection<WfParameterJavaScriptDataSource> WfParameterJavaScriptDataSource { get; set; }
        public ICollection<WfParameterPythonDataSource> WfParameterPythonDataSource { get; set; }
    }
}
