// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): locations, variables,
// the metadata environment and the data context an activity sees at run time.
using System.Activities.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace System.Activities
{
    public abstract class LocationReference
    {
        protected LocationReference()
        {
        }

        public string Name
        {
            get { return NameCore; }
        }

        public Type Type
        {
            get { return TypeCore; }
        }

        protected abstract string NameCore { get; }

        protected abstract Type TypeCore { get; }

        public abstract Location GetLocation(ActivityContext context);
    }

    public abstract class Location
    {
        protected Location()
        {
        }

        public abstract Type LocationType { get; }

        public object Value
        {
            get { return ValueCore; }
            set { ValueCore = value; }
        }

        protected abstract object ValueCore { get; set; }

        internal static Location Create(Type type)
        {
            return (Location)Activator.CreateInstance(typeof(Location<>).MakeGenericType(type));
        }
    }

    public class Location<T> : Location
    {
        private T value;

        public Location()
        {
        }

        public override Type LocationType
        {
            get { return typeof(T); }
        }

        public virtual T Value
        {
            get { return value; }
            set { this.value = value; }
        }

        protected sealed override object ValueCore
        {
            get { return Value; }
            set { Value = value == null ? default(T) : (T)value; }
        }

        public override string ToString()
        {
            return value == null ? "<null>" : value.ToString();
        }
    }

    public abstract class Variable : LocationReference
    {
        internal Variable()
        {
        }

        public new string Name { get; set; }

        public ActivityWithResult Default
        {
            get { return DefaultCore; }
            set { DefaultCore = value; }
        }

        internal abstract ActivityWithResult DefaultCore { get; set; }

        // The activity that declares the variable, set while metadata is cached.
        internal Activity Owner { get; set; }

        protected override string NameCore
        {
            get { return Name; }
        }

        public override Location GetLocation(ActivityContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            return context.GetVariableLocation(this);
        }

        public object Get(ActivityContext context)
        {
            return GetLocation(context).Value;
        }

        public void Set(ActivityContext context, object value)
        {
            GetLocation(context).Value = value;
        }
    }

    public sealed class Variable<T> : Variable
    {
        public Variable()
        {
        }

        public Variable(string name)
        {
            Name = name;
        }

        public Variable(string name, T defaultValue)
        {
            Name = name;
            Default = new Literal<T> { Value = defaultValue };
        }

        public Variable(Expression<Func<ActivityContext, T>> defaultExpression)
        {
            if (defaultExpression != null)
            {
                Default = new LambdaValue<T>(defaultExpression);
            }
        }

        public Variable(string name, Expression<Func<ActivityContext, T>> defaultExpression) : this(defaultExpression)
        {
            Name = name;
        }

        public new Activity<T> Default { get; set; }

        internal override ActivityWithResult DefaultCore
        {
            get { return Default; }
            set { Default = (Activity<T>)value; }
        }

        protected override Type TypeCore
        {
            get { return typeof(T); }
        }

        public new Location<T> GetLocation(ActivityContext context)
        {
            return (Location<T>)base.GetLocation(context);
        }

        public new T Get(ActivityContext context)
        {
            return GetLocation(context).Value;
        }

        public void Set(ActivityContext context, T value)
        {
            GetLocation(context).Value = value;
        }
    }

    public abstract class LocationReferenceEnvironment
    {
        protected LocationReferenceEnvironment()
        {
        }

        public abstract Activity Root { get; }

        public LocationReferenceEnvironment Parent { get; protected set; }

        public abstract bool IsVisible(LocationReference locationReference);

        public abstract bool TryGetLocationReference(string name, out LocationReference result);

        public abstract IEnumerable<LocationReference> GetLocationReferences();
    }

    // What an activity sees while its metadata is cached: the variables its ancestors declare.
    internal sealed class ActivityEnvironment : LocationReferenceEnvironment
    {
        private readonly Activity activity;

        internal ActivityEnvironment(Activity activity)
        {
            this.activity = activity;
            if (activity.Parent != null)
            {
                Parent = new ActivityEnvironment(activity.Parent);
            }
        }

        public override Activity Root
        {
            get
            {
                Activity root = activity;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                return root;
            }
        }

        public override IEnumerable<LocationReference> GetLocationReferences()
        {
            for (Activity scope = activity.Parent; scope != null; scope = scope.Parent)
            {
                foreach (Variable variable in scope.RuntimeVariables.Concat(scope.ImplementationVariables))
                {
                    yield return variable;
                }
            }
        }

        public override bool IsVisible(LocationReference locationReference)
        {
            return GetLocationReferences().Contains(locationReference);
        }

        public override bool TryGetLocationReference(string name, out LocationReference result)
        {
            result = GetLocationReferences().FirstOrDefault(x => x.Name == name);
            return result != null;
        }
    }

    /// <summary>
    /// The variables visible to an executing activity (declared by its ancestors), innermost first,
    /// as properties.
    /// </summary>
    public sealed class WorkflowDataContext : CustomTypeDescriptor, INotifyPropertyChanged, IDisposable
    {
        private readonly ActivityInstance instance;

        internal WorkflowDataContext(ActivityInstance instance)
        {
            this.instance = instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override PropertyDescriptorCollection GetProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            HashSet<string> names = new HashSet<string>();
            for (ActivityInstance scope = instance.Parent; scope != null; scope = scope.Parent)
            {
                foreach (KeyValuePair<LocationReference, Location> entry in scope.VisibleLocations())
                {
                    if (!string.IsNullOrEmpty(entry.Key.Name) && names.Add(entry.Key.Name))
                    {
                        properties.Add(new LocationPropertyDescriptor(this, entry.Key.Name, entry.Value));
                    }
                }
            }
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        public void Dispose()
        {
        }

        private sealed class LocationPropertyDescriptor : PropertyDescriptor
        {
            private readonly WorkflowDataContext owner;
            private readonly Location location;

            internal LocationPropertyDescriptor(WorkflowDataContext owner, string name, Location location)
                : base(name, new Attribute[0])
            {
                this.owner = owner;
                this.location = location;
            }

            public override Type ComponentType
            {
                get { return typeof(WorkflowDataContext); }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType
            {
                get { return location.LocationType; }
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override object GetValue(object component)
            {
                return location.Value;
            }

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
                location.Value = value;
                PropertyChangedEventHandler handler = owner.PropertyChanged;
                if (handler != null)
                {
                    handler(owner, new PropertyChangedEventArgs(Name));
                }
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }
}
