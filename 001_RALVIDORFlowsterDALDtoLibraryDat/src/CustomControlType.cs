using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class CustomControlType
    {
        public CustomControlType()
        {
            WfParameterAdDataSource = new HashSet<WfParameterAdDataSource>();
            WfParameterPowershell = new HashSet<WfParameterPowershell>();
            WfParameterSqlDataSource = new HashSet<WfParameterSqlDataSource>();
            WfParameterSsh = new HashSet<WfParameterSsh>();
            WfParameterVmpickerDataSource = new HashSet<WfParameterVmpickerDataSource>();
            WfParameterVmwareHostPickerDataSource = new HashSet<WfParameterVmwareHostPickerDataSource>();
            WfParameterWmiDataSource = new HashSet<WfParameterWmiDataSource>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public ICollection<WfParameterAdDataSource> WfParameterAdDataSource { get; set; }
        public ICollection<WfParameterPowershell> WfParameterPowershell { get; set; }
        public ICollection<WfParameterSqlDataSource> WfParameterSqlDataSource { get; set; }
        public ICollection<WfParameterSsh> WfParameterSsh { get; set; }
        public ICollection<WfParameterVmpickerDataSource> WfParameterVmpickerDataSource { get; set; }
        public ICollection<WfParameterVmwareHostPickerDataSource> WfParameterVmwareHostPickerDataSource { get; set; }
        public ICollection<WfParameterWmiDataSource> WfParameterWmiDataSource { get; set; }
    }
}
