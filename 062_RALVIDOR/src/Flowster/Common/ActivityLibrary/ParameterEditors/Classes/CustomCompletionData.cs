/*
 * An AvalonEdit completion entry built from a QuickBindingValues item. The constructor takes the
 * item's name as Text and picks a scaled icon by value type. Complete inserts a ${using:Text}
 * token and swaps out a "$using:" prefix if one was typed just before. For global variables and
 * their attributes, Complete first renames Text with a GV_ or GVA_ prefix. It then adds a workflow
 * variable of the matching type to the outermost activity's Variables collection.
 */
using RALVIDOR.Flowster.Common.Utils;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes
{
    public class CustomCompletionData : ICompletionData
    {
        /// <summary>
        /// This is the model item of the activity being edited, and SetGlobalVariable starts its
        /// upward walk from it.
        /// </summary>
        private ModelItem _activityModelItem;

        private QuickBindingValues _qbValue;

        public CustomCompletionData(QuickBindingValues x, ModelItem activityModelItem)
        {
            this._activityModelItem = activityModelItem;
            this._qbValue = x;
            this.Text = x.Name;
            BitmapImage bitmapImage = null;
            // Each value type gets its own pack-URI icon, and a value outside the four cases
            // leaves Image null.
            switch (x.ValueType)
            {
                case QuickBindingValues.ValueTypeEnum.Variable:
                    bitmapImage = new BitmapImage(new Uri("pack://application:,,,/TalveNix.Common;component/Resources/Images/v.png", UriKind.RelativeOrAbsolute));
                    break;
                case QuickBindingValues.ValueTypeEnum.Argument:
                    bitmapImage = new BitmapImage(new Uri("pack://application:,,,/TalveNix.Common;component/Resources/Images/a.png", UriKind.RelativeOrAbsolute));
                    break;
                case QuickBindingValues.ValueTypeEnum.GlobalVariable:
                    bitmapImage = new BitmapImage(new Uri("pack://application:,,,/TalveNix.Common;component/Resources/Images/gv.png", UriKind.RelativeOrAbsolute));
                    break;
                case QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute:
                    bitmapImage = new BitmapImage(new Uri("pack://application:,,,/TalveNix.Common;component/Resources/Images/gva.png", UriKind.RelativeOrAbsolute));
                    break;
                default:
                    this.Image = null;
                    break;
            }
            if (bitmapImage != null)
            {
                // Scales the icon to half its width and 70% of its height; for example, a 16x16
                // image becomes 8 by about 11.2 pixels.
                TransformedBitmap image = new TransformedBitmap(bitmapImage, new ScaleTransform(0.5, 0.7));
                this.Image = image;
            }
        }

        public void SetGlobalVariable(ModelItem mi, string gvName, QuickBindingValues quickBindingValues)
        {
            new Collection<ModelItem>();
            ModelProperty modelProperty = null;
            // Walks up to the root. Each activity ancestor with a Variables property of type
            // Collection<Variable> overwrites modelProperty, so the outermost one found wins.
            while (mi.Parent != null)
            {
                Type itemType = mi.Parent.ItemType;
                if (typeof(Activity).IsAssignableFrom(itemType))
                {
                    ModelProperty modelProperty2 = mi.Parent.Properties["Variables"];
                    if (null != modelProperty2 && modelProperty2.PropertyType == typeof(Collection<Variable>))
                    {
                        modelProperty = modelProperty2;
                    }
                }
                mi = mi.Parent;
            }
            // With no such ancestor, nothing is added.
            if (modelProperty != null)
            {
                // Text, Password and Binary all become string variables, Integer maps to int and
                // Double to double, and any other type adds nothing.
                switch (quickBindingValues.GlobalVariableType)
                {
                    case GlobalVariableType.Text:
                        {
                            Variable<string> variable = new Variable<string>(gvName);
                            this.AddGV(variable, modelProperty);
                            break;
                        }
                    case GlobalVariableType.Password:
                        {
                            Variable<string> variable2 = new Variable<string>(gvName);
                            this.AddGV(variable2, modelProperty);
                            break;
                        }
                    case GlobalVariableType.Binary:
                        {
                            Variable<string> variable3 = new Variable<string>(gvName);
                            this.AddGV(variable3, modelProperty);
                            break;
                        }
                    case GlobalVariableType.Integer:
                        {
                            Variable<int> variable4 = new Variable<int>(gvName);
                            this.AddGV(variable4, modelProperty);
                            break;
                        }
                    case GlobalVariableType.Double:
                        {
                            Variable<double> variable5 = new Variable<double>(gvName);
                            this.AddGV(variable5, modelProperty);
                            break;
                        }
                }
            }
        }

        private void AddGV(Variable variable, ModelProperty rootModelProp)
        {
            // A variable is added only when none with the same name and the same type exists, so a
            // variable with the same name but a different type is still added.
            if (!rootModelProp.Collection.Any((ModelItem x) => (x.GetCurrentValue() as Variable).Name == variable.Name && (x.GetCurrentValue() as Variable).Type == variable.Type))
            {
                rootModelProp.Collection.Add(variable);
            }
        }

        public void Complete(TextArea textArea, ICSharpCode.AvalonEdit.Document.ISegment completionSegment, EventArgs insertionRequestEventArgs)
        {
            if (this._qbValue.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariable || this._qbValue.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute)
            {
                // For example, a GlobalVariableAttribute named Server.Port becomes
                // GVA_Server_Port, and that new Text is both inserted and used as the variable
                // name.
                this.Text = ((this._qbValue.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariable) ? "GV_" : "GVA_") + this.Text.Replace(".", "_");
            }
            if (textArea != null)
            {
                string b = null;
                // Reads the seven characters before the segment, which is the length of "$using:".
                // When the offset is 7 or less, no prefix check is made.
                if (completionSegment.Offset > 7)
                {
                    b = textArea.Document.GetText(completionSegment.Offset - 7, 7);
                }
                if (b != null && b.Equals("$using:", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the seven prefix characters are replaced; for example, with nothing
                    // typed after it, "$using:" becomes "${using:Var1}".
                    textArea.Document.Replace(completionSegment.Offset - 7, 7, "${using:" + this.Text + "}");
                }
                else
                {
                    // Otherwise the typed segment itself is replaced by the full token; for
                    // example, "Var" becomes "${using:Var1}".
                    textArea.Document.Replace(completionSegment, "${using:" + this.Text + "}");
                }
            }
            if (this._qbValue.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariable || this._qbValue.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute)
            {
                // Any exception from updating the workflow model is caught and dropped, and the
                // text inserted above stays in place.
                try
                {
                    this.SetGlobalVariable(this._activityModelItem, this.Text, this._qbValue);
                }
                catch
                {
                }
            }
        }

        public ImageSource Image
        {
            get;
            private set;
        }

        public string Text
        {
            get;
            private set;
        }

        public object Content
        {
            get
            {
                return this.Text;
            }
        }

        public object Description
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Nothing in this class assigns Priority, so it remains 0.
        /// </summary>
        public double Priority
        {
            get;
            private set;
        }
    }
}
