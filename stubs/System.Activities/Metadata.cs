// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the metadata an activity
// declares in CacheMetadata (arguments, children, variables, extension providers, errors).
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace System.Activities
{
    public struct ActivityMetadata
    {
        // Named as in the real runtime: callers read it by reflection.
        private readonly Activity activity;

        internal ActivityMetadata(Activity activity)
        {
            this.activity = activity;
        }

        public LocationReferenceEnvironment Environment
        {
            get { return new ActivityEnvironment(activity); }
        }

        public bool HasViolations
        {
            get { return activity.ValidationErrors.Count > 0; }
        }

        public void AddValidationError(string validationErrorMessage) { MetadataHelper.AddValidationError(activity, validationErrorMessage); }
        public void Bind(Argument binding, RuntimeArgument argument) { MetadataHelper.Bind(binding, argument); }
        public void AddArgument(RuntimeArgument argument) { MetadataHelper.AddArgument(activity, argument); }
        public void SetArgumentsCollection(Collection<RuntimeArgument> arguments) { MetadataHelper.SetArguments(activity, arguments); }
        public Collection<RuntimeArgument> GetArgumentsWithReflection() { return MetadataHelper.GetArgumentsWithReflection(activity); }
        public void AddVariable(Variable variable) { MetadataHelper.AddVariable(activity, activity.RuntimeVariables, variable); }
        public void SetVariablesCollection(Collection<Variable> variables) { MetadataHelper.SetVariables(activity, activity.RuntimeVariables, variables); }
        public Collection<Variable> GetVariablesWithReflection() { return MetadataHelper.GetWithReflection<Variable>(activity); }
        public void AddImportedChild(Activity importedChild) { MetadataHelper.AddChild(activity, activity.Children, importedChild); }
        public void SetImportedChildrenCollection(Collection<Activity> importedChildren) { MetadataHelper.SetChildren(activity, activity.Children, importedChildren); }
        public Collection<Activity> GetImportedChildrenWithReflection() { return MetadataHelper.GetWithReflection<Activity>(activity); }
        public void AddDefaultExtensionProvider<T>(Func<T> extensionProvider) where T : class { MetadataHelper.AddExtensionProvider(activity, extensionProvider); }
    }

    public struct CodeActivityMetadata
    {
        private readonly Activity activity;

        internal CodeActivityMetadata(Activity activity)
        {
            this.activity = activity;
        }

        public LocationReferenceEnvironment Environment
        {
            get { return new ActivityEnvironment(activity); }
        }

        public bool HasViolations
        {
            get { return activity.ValidationErrors.Count > 0; }
        }

        public void AddValidationError(string validationErrorMessage) { MetadataHelper.AddValidationError(activity, validationErrorMessage); }
        public void Bind(Argument binding, RuntimeArgument argument) { MetadataHelper.Bind(binding, argument); }
        public void AddArgument(RuntimeArgument argument) { MetadataHelper.AddArgument(activity, argument); }
        public void SetArgumentsCollection(Collection<RuntimeArgument> arguments) { MetadataHelper.SetArguments(activity, arguments); }
        public Collection<RuntimeArgument> GetArgumentsWithReflection() { return MetadataHelper.GetArgumentsWithReflection(activity); }
        public void AddDefaultExtensionProvider<T>(Func<T> extensionProvider) where T : class { MetadataHelper.AddExtensionProvider(activity, extensionProvider); }
    }

    public struct NativeActivityMetadata
    {
        private readonly Activity activity;

        internal NativeActivityMetadata(Activity activity)
        {
            this.activity = activity;
        }

        public LocationReferenceEnvironment Environment
        {
            get { return new ActivityEnvironment(activity); }
        }

        public bool HasViolations
        {
            get { return activity.ValidationErrors.Count > 0; }
        }

        public void AddValidationError(string validationErrorMessage) { MetadataHelper.AddValidationError(activity, validationErrorMessage); }
        public void Bind(Argument binding, RuntimeArgument argument) { MetadataHelper.Bind(binding, argument); }
        public void AddArgument(RuntimeArgument argument) { MetadataHelper.AddArgument(activity, argument); }
        public void SetArgumentsCollection(Collection<RuntimeArgument> arguments) { MetadataHelper.SetArguments(activity, arguments); }
        public Collection<RuntimeArgument> GetArgumentsWithReflection() { return MetadataHelper.GetArgumentsWithReflection(activity); }
        public void AddChild(Activity child) { MetadataHelper.AddChild(activity, activity.Children, child); }
        public void SetChildrenCollection(Collection<Activity> children) { MetadataHelper.SetChildren(activity, activity.Children, children); }
        public Collection<Activity> GetChildrenWithReflection() { return MetadataHelper.GetWithReflection<Activity>(activity); }
        public void AddImplementationChild(Activity child) { MetadataHelper.AddChild(activity, activity.ImplementationChildren, child); }
        public void SetImplementationChildrenCollection(Collection<Activity> implementationChildren) { MetadataHelper.SetChildren(activity, activity.ImplementationChildren, implementationChildren); }
        public void AddVariable(Variable variable) { MetadataHelper.AddVariable(activity, activity.RuntimeVariables, variable); }
        public void SetVariablesCollection(Collection<Variable> variables) { MetadataHelper.SetVariables(activity, activity.RuntimeVariables, variables); }
        public Collection<Variable> GetVariablesWithReflection() { return MetadataHelper.GetWithReflection<Variable>(activity); }
        public void AddImplementationVariable(Variable variable) { MetadataHelper.AddVariable(activity, activity.ImplementationVariables, variable); }
        public void SetImplementationVariablesCollection(Collection<Variable> implementationVariables) { MetadataHelper.SetVariables(activity, activity.ImplementationVariables, implementationVariables); }
        public void AddDefaultExtensionProvider<T>(Func<T> extensionProvider) where T : class { MetadataHelper.AddExtensionProvider(activity, extensionProvider); }
    }

    internal static class MetadataHelper
    {
        internal static void AddValidationError(Activity activity, string message)
        {
            activity.ValidationErrors.Add(message);
        }

        internal static void Bind(Argument binding, RuntimeArgument argument)
        {
            if (argument == null)
            {
                throw new ArgumentNullException("argument");
            }
            argument.BoundArgument = binding;
            if (binding != null)
            {
                binding.RuntimeArgument = argument;
            }
        }

        internal static void AddArgument(Activity activity, RuntimeArgument argument)
        {
            if (argument == null)
            {
                return;
            }
            argument.Owner = activity;
            activity.RuntimeArguments.RemoveAll(x => x.Name == argument.Name);
            activity.RuntimeArguments.Add(argument);
        }

        internal static void SetArguments(Activity activity, IEnumerable<RuntimeArgument> arguments)
        {
            activity.RuntimeArguments.Clear();
            foreach (RuntimeArgument argument in arguments ?? Enumerable.Empty<RuntimeArgument>())
            {
                AddArgument(activity, argument);
            }
        }

        internal static void AddChild(Activity activity, List<Activity> children, Activity child)
        {
            if (child != null && !children.Contains(child))
            {
                children.Add(child);
            }
        }

        internal static void SetChildren(Activity activity, List<Activity> children, IEnumerable<Activity> items)
        {
            children.Clear();
            foreach (Activity child in items ?? Enumerable.Empty<Activity>())
            {
                AddChild(activity, children, child);
            }
        }

        internal static void AddVariable(Activity activity, List<Variable> variables, Variable variable)
        {
            if (variable != null && !variables.Contains(variable))
            {
                variable.Owner = activity;
                variables.Add(variable);
            }
        }

        internal static void SetVariables(Activity activity, List<Variable> variables, IEnumerable<Variable> items)
        {
            variables.Clear();
            foreach (Variable variable in items ?? Enumerable.Empty<Variable>())
            {
                AddVariable(activity, variables, variable);
            }
        }

        internal static void AddExtensionProvider<T>(Activity activity, Func<T> provider) where T : class
        {
            if (provider == null)
            {
                throw new ArgumentNullException("extensionProvider");
            }
            activity.ExtensionProviders.Add(new KeyValuePair<Type, Func<object>>(typeof(T), () => provider()));
        }

        // The public instance properties of the activity, the most derived one for each name. A
        // property whose type can't be loaded here (a designer-only type) is skipped.
        private static IEnumerable<KeyValuePair<PropertyInfo, Type>> PublicProperties(Activity activity)
        {
            Dictionary<string, KeyValuePair<PropertyInfo, Type>> byName = new Dictionary<string, KeyValuePair<PropertyInfo, Type>>();
            List<string> order = new List<string>();
            foreach (PropertyInfo property in activity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type;
                try
                {
                    if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null)
                    {
                        continue;
                    }
                    type = property.PropertyType;
                }
                catch (Exception)
                {
                    continue;
                }

                KeyValuePair<PropertyInfo, Type> existing;
                if (byName.TryGetValue(property.Name, out existing))
                {
                    if (existing.Key.DeclaringType.IsAssignableFrom(property.DeclaringType))
                    {
                        byName[property.Name] = new KeyValuePair<PropertyInfo, Type>(property, type);
                    }
                    continue;
                }
                byName[property.Name] = new KeyValuePair<PropertyInfo, Type>(property, type);
                order.Add(property.Name);
            }
            return order.Select(x => byName[x]);
        }

        internal static Collection<RuntimeArgument> GetArgumentsWithReflection(Activity activity)
        {
            Collection<RuntimeArgument> arguments = new Collection<RuntimeArgument>();
            foreach (KeyValuePair<PropertyInfo, Type> entry in PublicProperties(activity))
            {
                Type type = entry.Value;
                if (!typeof(Argument).IsAssignableFrom(type))
                {
                    continue;
                }

                Argument value = (Argument)entry.Key.GetValue(activity, null);
                ArgumentDirection direction;
                Type argumentType;
                if (type.IsGenericType)
                {
                    argumentType = type.GetGenericArguments()[0];
                    Type open = type.GetGenericTypeDefinition();
                    direction = open == typeof(InArgument<>) ? ArgumentDirection.In : open == typeof(OutArgument<>) ? ArgumentDirection.Out : ArgumentDirection.InOut;
                }
                else if (value != null)
                {
                    argumentType = value.ArgumentType;
                    direction = value.Direction;
                }
                else
                {
                    continue;
                }

                // As in the real runtime, an unset argument property gets an empty argument, so the
                // activity can still Get/Set it.
                if (value == null && entry.Key.GetSetMethod() != null)
                {
                    value = Argument.Create(argumentType, direction);
                    entry.Key.SetValue(activity, value, null);
                }

                bool required = entry.Key.IsDefined(typeof(RequiredArgumentAttribute), true);
                RuntimeArgument argument = new RuntimeArgument(entry.Key.Name, argumentType, direction, required);
                Bind(value, argument);
                arguments.Add(argument);
            }
            return arguments;
        }

        internal static Collection<T> GetWithReflection<T>(Activity activity) where T : class
        {
            Collection<T> items = new Collection<T>();
            foreach (KeyValuePair<PropertyInfo, Type> entry in PublicProperties(activity))
            {
                Type type = entry.Value;
                if (typeof(T).IsAssignableFrom(type))
                {
                    T item = entry.Key.GetValue(activity, null) as T;
                    if (item != null)
                    {
                        items.Add(item);
                    }
                }
                else if (typeof(IEnumerable<T>).IsAssignableFrom(type))
                {
                    IEnumerable<T> list = entry.Key.GetValue(activity, null) as IEnumerable<T>;
                    foreach (T item in list ?? Enumerable.Empty<T>())
                    {
                        if (item != null)
                        {
                            items.Add(item);
                        }
                    }
                }
            }
            return items;
        }
    }
}
