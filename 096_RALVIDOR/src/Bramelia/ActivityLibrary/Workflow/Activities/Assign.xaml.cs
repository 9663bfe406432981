/*
 * Workflow activity that copies the value of an input argument into a bound output argument, and
 * rejects at validation time any pair whose types could not be assigned implicitly. CacheMetadata
 * registers both arguments with types read from the bound instances, then asks AreTypesCompatible,
 * which tries an exact match followed by numeric, reference, boxing and nullable conversion rules.
 * Execute reads Value, writes it to Variable and reports through the inherited TrackData. The
 * inherited Enabled, TrackOutputs and StopOnError settings are strings compared against
 * YesNoEditor.YesNo names; they decide whether the activity runs, whether the result is tracked
 * and whether a failure stops the workflow.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// These attributes place the activity under Flowster Solutions/Workflow in the toolbox tree
    /// and attach AssignDesigner as its designer surface.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Assign")]
    [CustomDescriptionAttribute("Custom Assign")]
    [ActivityTreePathAttribute("Flowster Solutions/Workflow")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.AssignDesigner))]
    public sealed class Assign : RALVIDORActivityBase
    {
        public Assign()
        {
        }

        #region Properties

        /// <summary>
        /// Untyped output target; whatever type the bound argument carries becomes the type of the
        /// Out runtime argument registered in CacheMetadata.
        /// </summary>
        [DefaultValue(null)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Variable")]
        [Description("Add the Variable which should get an assignment")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof (GenericOutArgumentQuickBindingEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument Variable { get; set; }

        /// <summary>
        /// Untyped source; its ArgumentType must pass AreTypesCompatible against Variable's, or the
        /// activity fails validation.
        /// </summary>
        [DefaultValue(null)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Add the Value or Variable which should be assigned to the Variable")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof (GenericInArgumentQuickBindingEditor), typeof (DialogPropertyValueEditor))]
        public InArgument Value { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Arguments are registered by hand so that each runtime argument takes its type from the
        /// argument instance actually bound, with object used when the property is null.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // A disabled activity returns before base.CacheMetadata, so no arguments are
            // registered and no type check runs.
            if (Enabled == YesNoEditor.YesNo.No.ToString())
                return;
            base.CacheMetadata(metadata);
            Collection<RuntimeArgument> args = new Collection<RuntimeArgument>();

            // Value
            Type valueArgumentType = typeof (object);
            if (Value != null)
            {
                valueArgumentType = Value.ArgumentType;
            }
            RuntimeArgument valueRuntimeArgument = new RuntimeArgument("Value", valueArgumentType, ArgumentDirection.In,
                true);
            // Bind ties the property to this runtime argument, so Value.Get in Execute resolves
            // through the activity context; the true flag passed above marks the argument as
            // required.
            metadata.Bind(Value, valueRuntimeArgument);

            // Variable
            Type variableArgumentType = typeof (object);
            if (Variable != null)
            {
                variableArgumentType = Variable.ArgumentType;
            }
            RuntimeArgument variableRuntimeArgument = new RuntimeArgument("Variable", variableArgumentType,
                ArgumentDirection.Out, true);
            metadata.Bind(Variable, variableRuntimeArgument);

            args.Add(valueRuntimeArgument);
            args.Add(variableRuntimeArgument);
            // Both runtime arguments become the activity's argument collection, Value first and
            // Variable second.
            metadata.SetArgumentsCollection(args);

            // If value and variable are valid, validate that value is assignable to variable.
            if (Value != null && Variable != null)
            {
                // For example, Int32 into Int64 passes through the numeric rule, while String into
                // Int32 fails all four rules and yields an error naming both types and the
                // DisplayName.
                if (!AreTypesCompatible(Value.ArgumentType, Variable.ArgumentType))
                {
                    metadata.AddValidationError(string.Format(
                        "Cannot assign from type '{0}' to type '{1}' in Assign activity '{2}'.", Value.ArgumentType,
                        Variable.ArgumentType, DisplayName));
                }
            }
        }

        /// <summary>
        /// Checks a runtime value rather than a type. Null fits only a reference type or
        /// Nullable&lt;T&gt;, so null into int is false, and null into int? or string is true. Any
        /// other value is judged by its GetType().
        /// </summary>
        public static bool AreTypesCompatible(object source, Type destinationType)
        {
            if (source == null)
            {
                return !destinationType.IsValueType || IsNullableType(destinationType);
            }

            return AreTypesCompatible(source.GetType(), destinationType);
        }

        /// <summary>
        /// Identical types succeed at once; otherwise the four rules are ORed, and the first that
        /// returns true decides.
        /// </summary>
        public static bool AreTypesCompatible(Type sourceType, Type destinationType)
        {
            if (sourceType == destinationType)
            {
                return true;
            }

            return IsImplicitNumericConversion(sourceType, destinationType) ||
                   IsImplicitReferenceConversion(sourceType, destinationType) ||
                   IsImplicitBoxingConversion(sourceType, destinationType) ||
                   IsImplicitNullableConversion(sourceType, destinationType);
        }

        /// <summary>
        /// Type.IsAssignableFrom accepts base classes and implemented interfaces, for instance
        /// String into IComparable or Int32 into Object.
        /// </summary>
        static bool IsImplicitReferenceConversion(Type sourceType, Type destinationType)
        {
            return (destinationType.IsAssignableFrom(sourceType));
        }

        /// <summary>
        /// Catches value types going to object or ValueType, and enums going to System.Enum.
        /// </summary>
        static bool IsImplicitBoxingConversion(Type sourceType, Type destinationType)
        {
            if (sourceType.IsValueType)
            {
                if (destinationType == typeof (object) || destinationType == typeof (ValueType))
                {
                    return true;
                }
            }

            if (sourceType.IsEnum && destinationType == typeof (Enum))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Follows the C# implicit numeric widening table, keyed on TypeCode. Type.GetTypeCode
        /// reports an enum by its underlying type and any Nullable&lt;T&gt; as Object, so an
        /// int-based enum is handled as Int32 here, and nullable types always fall through to
        /// false.
        /// </summary>
        static bool IsImplicitNumericConversion(Type source, Type destination)
        {
            TypeCode sourceCode = Type.GetTypeCode(source);
            TypeCode destinationCode = Type.GetTypeCode(destination);

            switch (sourceCode)
            {
                case TypeCode.SByte:
                    switch (destinationCode)
                    {
                        case TypeCode.Int16:
                        case TypeCode.Int32:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                // Byte widens to every larger integer type, signed or unsigned.
                case TypeCode.Byte:
                    switch (destinationCode)
                    {
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                case TypeCode.Int16:
                    switch (destinationCode)
                    {
                        case TypeCode.Int32:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                case TypeCode.UInt16:
                    switch (destinationCode)
                    {
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                case TypeCode.Int32:
                    switch (destinationCode)
                    {
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                case TypeCode.UInt32:
                    switch (destinationCode)
                    {
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                // The 64-bit integers widen only to the floating-point and decimal types.
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    switch (destinationCode)
                    {
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                // Char widens to UInt16 and above, but not to Int16.
                case TypeCode.Char:
                    switch (destinationCode)
                    {
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return true;
                    }
                    break;
                // Single widens only to Double.
                case TypeCode.Single:
                    if (destinationCode == TypeCode.Double)
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Only a Nullable&lt;T&gt; destination qualifies. Both sides are unwrapped to their
        /// underlying types and the check recurses, so Int32 into Int64? passes as Int32 into
        /// Int64, and Int16? into Int32? passes as Int16 into Int32.
        /// </summary>
        static bool IsImplicitNullableConversion(Type sourceType, Type destinationType)
        {
            if (!IsNullableType(destinationType))
            {
                return false;
            }

            destinationType = destinationType.GetGenericArguments()[0];

            if (IsNullableType(sourceType))
            {
                sourceType = sourceType.GetGenericArguments()[0];
            }

            return AreTypesCompatible(sourceType, destinationType);
        }

        static bool IsNullableType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof (Nullable<>);
        }

        /// <summary>
        /// Runs only when Enabled equals the name of YesNo.Yes; any other string skips the
        /// activity.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                // A null value throws here, so the catch below handles it like any other failure
                // and Variable is left unwritten.
                if (Value.Get(context) == null)
                    throw new Exception("Please specify a valid value");

                Variable.Set(context, Value.Get(context));
                // With TrackOutputs set to Yes, the value just written is read back from Variable
                // and tracked as a string.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("Variable set to ", Variable.Get(context).ToString(), context);
            }
            catch (Exception exc)
            {
                // The message carries the exception text and, when present, the full text of its
                // inner exception.
                string errorMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    errorMsg += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                // Failures are always tracked. A new exception with the same message is thrown
                // only when StopOnError is Yes; otherwise the activity ends normally.
                TrackData("", errorMsg, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(errorMsg);
            }
        }

        #endregion
    }
}
