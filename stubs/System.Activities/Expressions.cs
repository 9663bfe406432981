// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the expressions that
// argument and variable values are made of (constants, variable reads and references, lambdas).
using System.Linq.Expressions;

namespace System.Activities.Expressions
{
    public sealed class Literal<T> : CodeActivity<T>
    {
        public Literal()
        {
        }

        public Literal(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            // As in the real runtime: a literal is shared by every instance of the workflow, so it
            // may only hold a value type or an immutable string.
            Type type = typeof(T);
            if (!type.IsValueType && type != typeof(string) && !typeof(Type).IsAssignableFrom(type))
            {
                metadata.AddValidationError(string.Format("Literal only supports value types and the immutable type System.String. The type {0} cannot be used as a literal.", type));
            }
        }

        protected override T Execute(CodeActivityContext context)
        {
            return Value;
        }

        public override string ToString()
        {
            return Value == null ? "null" : Value.ToString();
        }
    }

    // Reads a variable (InArgument<T>(variable)).
    internal sealed class VariableValue<T> : CodeActivity<T>
    {
        internal VariableValue(Variable variable)
        {
            Variable = variable;
        }

        internal Variable Variable { get; private set; }

        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
        }

        protected override T Execute(CodeActivityContext context)
        {
            object value = context.GetVariableLocation(Variable).Value;
            return value == null ? default(T) : (T)value;
        }
    }

    // The location of a variable (OutArgument<T>(variable)).
    internal sealed class VariableReference<T> : CodeActivity<Location<T>>
    {
        internal VariableReference(Variable variable)
        {
            Variable = variable;
        }

        internal Variable Variable { get; private set; }

        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
        }

        protected override Location<T> Execute(CodeActivityContext context)
        {
            Location location = context.GetVariableLocation(Variable);
            Location<T> typed = location as Location<T>;
            if (typed == null)
            {
                throw new InvalidOperationException(string.Format("Variable '{0}' of type {1} cannot be bound to an argument of type {2}.", Variable.Name, location.LocationType, typeof(T)));
            }
            return typed;
        }
    }

    // A lambda over the activity context (new InArgument<T>(ctx => ...)).
    internal sealed class LambdaValue<T> : CodeActivity<T>
    {
        private readonly Func<ActivityContext, T> compiled;

        internal LambdaValue(Expression<Func<ActivityContext, T>> expression)
        {
            compiled = expression.Compile();
        }

        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
        }

        protected override T Execute(CodeActivityContext context)
        {
            return compiled(context);
        }
    }
}
