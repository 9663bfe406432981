/*
 * Workflow activity, hidden from the toolbox, that assigns the value of Value to the argument
 * bound to To. CacheMetadata registers the two arguments with their bound types and reports a
 * validation error when AreTypesCompatible rejects the pair, using exact, numeric, reference,
 * boxing and nullable rules. Execute copies the value directly, with no Enabled gate, null check,
 * tracking or error handling, so any exception goes straight to the workflow runtime.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Custom Assign")]
    [CustomDescriptionAttribute("Assigns a new value to the specified parameter")]
    [ActivityTreePathAttribute("Flowster Solutions/Workflow")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(Designers.CustomAssignDesigner))]
    public sealed class CustomAssign : RALVIDORActivityBase
    {
        /// <summary>
        /// Both arguments start as object-typed instances, so before any binding the registered
        /// types are object and the compatibility check passes by exact match.
        /// </summary>
        public CustomAssign()
        {
            ValuesAreNeeded = true;
            To = new OutArgument<object>();
            Value = new InArgument<object>();
        }

        #region Properties

        /// <summary>
        /// Untyped target; the type of the argument assigned here becomes the type of the Out
        /// runtime argument.
        /// </summary>
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ToQuickBindingEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(null)]
        public OutArgument To { get; set; }

        /// <summary>
        /// Untyped source whose ArgumentType is checked against To's.
        /// </summary>
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ValueQuickBindingEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(null)]
        public InArgument Value { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Runs for every instance, since nothing here checks Enabled; the base implementation goes
        /// first.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            Collection<RuntimeArgument> args = new Collection<RuntimeArgument>();

            // Value
            Type valueArgumentType = typeof(object);
            // A property set to null registers as object.
            if (Value != null)
            {
                valueArgumentType = Value.ArgumentType;
            }
            RuntimeArgument valueRuntimeArgument = new RuntimeArgument("Value", valueArgumentType, ArgumentDirection.In, true);
            metadata.Bind(Value, valueRuntimeArgument);

            // To
            Type toArgumentType = typeof(object);
            if (To != null)
            {
                toArgumentType = To.ArgumentType;
            }
            // A required Out argument bound to the To property, so To.Set in Execute writes
            // through the context.
            RuntimeArgument toRuntimeArgument = new RuntimeArgument("To", toArgumentType, ArgumentDirection.Out, true);
            metadata.Bind(To, toRuntimeArgument);

            args.Add(valueRuntimeArgument);
            args.Add(toRuntimeArgument);
            // Value and To become the activity's argument collection, in that order.
            metadata.SetArgumentsCollection(args);

            // If value and to are valid, validate that value is assignable to to.
            if (Value != null && To != null)
            {
                // For example, InArgument<int> into OutArgument<int?> passes through the nullable
                // rule, while InArgument<object> into OutArgument<string> fails, because string is
                // not assignable from object.
                if (!AreTypesCompatible(Value.ArgumentType, To.ArgumentType))
                {
                    metadata.AddValidationError(
                        string.Format(
                            "Cannot assign from type '{0}' to type '{1}' in Assign activity '{2}'.",
                            Value.ArgumentType, To.ArgumentType, DisplayName));
                }
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A null value is written as is, and failures are not caught here.
            To.Set(context, Value.Get(context));
        }

        /// <summary>
        /// Judges a runtime value. Null is compatible only with reference types and
        /// Nullable&lt;T&gt;, so null into DateTime is false; a non-null value is checked by its
        /// runtime type.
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
        /// Equal types return true immediately; otherwise each rule is tried in order until one
        /// accepts.
        /// </summary>
        public static bool AreTypesCompatible(Type sourceType, Type destinationType)
        {
            if (sourceType == destinationType)
            {
                return true;
            }

            return
                IsImplicitNumericConversion(sourceType, destinationType) ||
                IsImplicitReferenceConversion(sourceType, destinationType) ||
                IsImplicitBoxingConversion(sourceType, destinationType) ||
                IsImplicitNullableConversion(sourceType, destinationType);
        }

        static bool IsImplicitReferenceConversion(Type sourceType, Type destinationType)
        {
            // Covers inheritance and interfaces, for instance a List<int> into IEnumerable<int>.
            return (destinationType.IsAssignableFrom(sourceType));
        }

        /// <summary>
        /// Value types box to object or ValueType, and any enum converts to System.Enum.
        /// </summary>
        static bool IsImplicitBoxingConversion(Type sourceType, Type destinationType)
        {
            if (sourceType.IsValueType)
            {
                if (destinationType == typeof(object) || destinationType == typeof(System.ValueType))
                {
                    return true;
                }
            }

            if (sourceType.IsEnum && destinationType == typeof(Enum))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Encodes the C# implicit numeric widening table on TypeCode. Enums count as their
        /// underlying integer type, and Nullable&lt;T&gt; counts as Object, which has no entry. For
        /// example, SByte into Int16 is true, while SByte into Byte and Int32 into UInt32 are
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
                // Byte is unsigned and small, so it fits every wider integer type.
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
                // Char widens to UInt16 and larger, but never to Int16 or Byte.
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

            // Double, Decimal, Boolean, String, DateTime and Object sources all end here.
            return false;
        }

        /// <summary>
        /// Requires a Nullable&lt;T&gt; destination. Both sides are unwrapped and the check
        /// recurses, so Byte? into Int32? is judged as Byte into Int32 and succeeds, while Int32?
        /// into Int32 never reaches the unwrap and fails here.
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

        /// <summary>
        /// Detects any type constructed from Nullable&lt;&gt;.
        /// </summary>
        static bool IsNullableType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        #endregion
    }
}
