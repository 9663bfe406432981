/*
 * Describes one name offered for quick binding: its name, a dynamic value, its kind and, for
 * global variables, a GlobalVariableType. Setting ValueType also sets the short Icon label, and
 * PropertyChanged fires for Icon before it fires for ValueType. CustomCompletionData reads
 * ValueType and GlobalVariableType to choose the icon, the token prefix and the type of the
 * variable it adds.
 */
using RALVIDOR.Flowster.Common.Utils;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes
{
    public class QuickBindingValues : INotifyPropertyChanged
    {
        public enum ValueTypeEnum
        {
            Variable,
            Argument,
            GlobalVariable,
            GlobalVariableAttribute
        }

        private string _name = "";

        /// <summary>
        /// These defaults match ValueType's default of Variable, so a new instance shows " V ".
        /// </summary>
        private string _Icon = " V ";

        private QuickBindingValues.ValueTypeEnum _ValueType;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Value is dynamic and raises no change notification.
        /// </summary>
        public dynamic Value { get; set; }

        public QuickBindingValues.ValueTypeEnum ValueType
        {
            get
            {
                return this._ValueType;
            }
            set
            {
                this._ValueType = value;
                // The labels are " V " for Variable, " A " for Argument, " GV " for GlobalVariable
                // and " GVA " for GlobalVariableAttribute. An enum value outside these falls back
                // to " V ".
                switch (value)
                {
                    case QuickBindingValues.ValueTypeEnum.Variable:
                        this.Icon = " V ";
                        break;
                    case QuickBindingValues.ValueTypeEnum.Argument:
                        this.Icon = " A ";
                        break;
                    case QuickBindingValues.ValueTypeEnum.GlobalVariable:
                        this.Icon = " GV ";
                        break;
                    case QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute:
                        this.Icon = " GVA ";
                        break;
                    default:
                        this.Icon = " V ";
                        break;
                }
                this.OnPropertyChanged("ValueType");
            }
        }

        public string Icon
        {
            get
            {
                return this._Icon;
            }
            set
            {
                this._Icon = value;
                this.OnPropertyChanged("Icon");
            }
        }

        /// <summary>
        /// This plain auto-property raises no PropertyChanged.
        /// </summary>
        public GlobalVariableType GlobalVariableType { get; set; }
    }
}
