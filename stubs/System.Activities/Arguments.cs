// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): arguments. An argument
// is bound to a RuntimeArgument while metadata is cached; at run time its value lives in a Location
// of the executing activity instance.
using System.Activities.Expressions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Markup;

namespace System.Activities
{
    public enum ArgumentDirection
    {
        In = 0,
        Out = 1,
        InOut = 2
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }

    public abstract class Argument
    {
        public const string ResultValue = "Result";
        public static readonly int UnspecifiedEvaluationOrder = -1;

        internal Argument()
        {
            EvaluationOrder = UnspecifiedEvaluationOrder;
        }

        internal RuntimeArgument RuntimeArgument { get; set; }

        public Type ArgumentType { get; internal set; }

        public ArgumentDirection Direction { get; internal set; }

        public int EvaluationOrder { get; set; }

        public ActivityWithResult Expression
        {
            get { return ExpressionCore; }
            set { ExpressionCore = value; }
        }

        internal abstract ActivityWithResult ExpressionCore { get; set; }

        public static Argument Create(Type type, ArgumentDirection direction)
        {
            Type open = direction == ArgumentDirection.In ? typeof(InArgument<>) : direction == ArgumentDirection.Out ? typeof(OutArgument<>) : typeof(InOutArgument<>);
            return (Argument)Activator.CreateInstance(open.MakeGenericType(type));
        }

        public object Get(ActivityContext context)
        {
            return GetLocation(context).Value;
        }

        public T Get<T>(ActivityContext context)
        {
            return (T)Get(context);
        }

        public void Set(ActivityContext context, object value)
        {
            GetLocation(context).Value = value;
        }

        public Location GetLocation(ActivityContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            return context.GetArgumentLocation(this);
        }
    }

    public abstract class InArgument : Argument
    {
        internal InArgument()
        {
            Direction = ArgumentDirection.In;
        }
    }

    [ContentProperty("Expression")]
    [TypeConverter(typeof(System.Activities.XamlIntegration.ArgumentTextConverter))]
    public sealed partial class InArgument<T> : InArgument
    {
        public InArgument()
        {
            ArgumentType = typeof(T);
        }

        public InArgument(T constValue) : this()
        {
            Expression = new Literal<T> { Value = constValue };
        }

        public InArgument(Variable variable) : this()
        {
            if (variable != null)
            {
                Expression = new VariableValue<T>(variable);
            }
        }

        public InArgument(Activity<T> expression) : this()
        {
            Expression = expression;
        }

        public InArgument(Expression<Func<ActivityContext, T>> expression) : this()
        {
            if (expression != null)
            {
                Expression = new LambdaValue<T>(expression);
            }
        }

        public new Activity<T> Expression { get; set; }

        internal override ActivityWithResult ExpressionCore
        {
            get { return Expression; }
            set { Expression = (Activity<T>)value; }
        }

        public static implicit operator InArgument<T>(T constValue)
        {
            return new InArgument<T>(constValue);
        }

        public static implicit operator InArgument<T>(Variable variable)
        {
            return new InArgument<T>(variable);
        }

        public static implicit operator InArgument<T>(Activity<T> expression)
        {
            return new InArgument<T>(expression);
        }

        public static InArgument<T> FromValue(T constValue)
        {
            return new InArgument<T>(constValue);
        }

        public static InArgument<T> FromVariable(Variable variable)
        {
            return new InArgument<T>(variable);
        }

        public static InArgument<T> FromExpression(Activity<T> expression)
        {
            return new InArgument<T>(expression);
        }

        public new T Get(ActivityContext context)
        {
            return (T)base.Get(context);
        }

        public void Set(ActivityContext context, T value)
        {
            base.Set(context, value);
        }
    }

    public abstract class OutArgument : Argument
    {
        internal OutArgument()
        {
            Direction = ArgumentDirection.Out;
        }
    }

    [ContentProperty("Expression")]
    [TypeConverter(typeof(System.Activities.XamlIntegration.ArgumentTextConverter))]
    public sealed class OutArgument<T> : OutArgument
    {
        public OutArgument()
        {
            ArgumentType = typeof(T);
        }

        public OutArgument(Variable variable) : this()
        {
            if (variable != null)
            {
                Expression = new VariableReference<T>(variable);
            }
        }

        public OutArgument(Activity<Location<T>> expression) : this()
        {
            Expression = expression;
        }

        public new Activity<Location<T>> Expression { get; set; }

        internal override ActivityWithResult ExpressionCore
        {
            get { return Expression; }
            set { Expression = (Activity<Location<T>>)value; }
        }

        public static implicit operator OutArgument<T>(Variable variable)
        {
            return new OutArgument<T>(variable);
        }

        public static implicit operator OutArgument<T>(Activity<Location<T>> expression)
        {
            return new OutArgument<T>(expression);
        }

        public static OutArgument<T> FromVariable(Variable variable)
        {
            return new OutArgument<T>(variable);
        }

        public static OutArgument<T> FromExpression(Activity<Location<T>> expression)
        {
            return new OutArgument<T>(expression);
        }

        public new Location<T> GetLocation(ActivityContext context)
        {
            return (Location<T>)base.GetLocation(context);
        }

        public new T Get(ActivityContext context)
        {
            return (T)base.Get(context);
        }

        public void Set(ActivityContext context, T value)
        {
            base.Set(context, value);
        }
    }

    public abstract class InOutArgument : Argument
    {
        internal InOutArgument()
        {
            Direction = ArgumentDirection.InOut;
        }
    }

    [ContentProperty("Expression")]
    [TypeConverter(typeof(System.Activities.XamlIntegration.ArgumentTextConverter))]
    public sealed class InOutArgument<T> : InOutArgument
    {
        public InOutArgument()
        {
            ArgumentType = typeof(T);
        }

        public InOutArgument(Variable variable) : this()
        {
            if (variable != null)
            {
                Expression = new VariableReference<T>(variable);
            }
        }

        public InOutArgument(Variable<T> variable) : this((Variable)variable)
        {
        }

        public InOutArgument(Activity<Location<T>> expression) : this()
        {
            Expression = expression;
        }

        public new Activity<Location<T>> Expression { get; set; }

        internal override ActivityWithResult ExpressionCore
        {
            get { return Expression; }
            set { Expression = (Activity<Location<T>>)value; }
        }

        public static implicit operator InOutArgument<T>(Variable<T> variable)
        {
            return new InOutArgument<T>(variable);
        }

        public static implicit operator InOutArgument<T>(Activity<Location<T>> expression)
        {
            return new InOutArgument<T>(expression);
        }

        public new Location<T> GetLocation(ActivityContext context)
        {
            return (Location<T>)base.GetLocation(context);
        }

        public new T Get(ActivityContext context)
        {
            return (T)base.Get(context);
        }

        public void Set(ActivityContext context, T value)
        {
            base.Set(context, value);
        }
    }

    public sealed class RuntimeArgument : LocationReference
    {
        private readonly string name;
        private readonly Type type;

        public RuntimeArgument(string name, Type argumentType, ArgumentDirection direction)
            : this(name, argumentType, direction, false)
        {
        }

        public RuntimeArgument(string name, Type argumentType, ArgumentDirection direction, bool isRequired)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (argumentType == null)
            {
                throw new ArgumentNullException("argumentType");
            }
            this.name = name;
            type = argumentType;
            Direction = direction;
            IsRequired = isRequired;
        }

        public ArgumentDirection Direction { get; private set; }

        public bool IsRequired { get; private set; }

        // The argument this one is bound to (may be null) and the activity that declares it.
        internal Argument BoundArgument { get; set; }

        internal Activity Owner { get; set; }

        protected override string NameCore
        {
            get { return name; }
        }

        protected override Type TypeCore
        {
            get { return type; }
        }

        public override Location GetLocation(ActivityContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            return context.GetRuntimeArgumentLocation(this);
        }

        public object Get(ActivityContext context)
        {
            return GetLocation(context).Value;
        }

        public T Get<T>(ActivityContext context)
        {
            return (T)Get(context);
        }

        public void Set(ActivityContext context, object value)
        {
            GetLocation(context).Value = value;
        }
    }
}
