// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the Visual Basic
// expressions ("[...]" in workflow XAML). The stand-in compiles no Visual Basic: an expression that
// is a name (a variable or argument in scope) or a literal (string, number, True, False, Nothing)
// is evaluated; any other expression fails when it runs, naming the expression.
using System;
using System.Activities;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.VisualBasic.Activities
{
    public sealed class VisualBasicValue<TResult> : CodeActivity<TResult>
    {
        public VisualBasicValue()
        {
        }

        public VisualBasicValue(string expressionText)
        {
            ExpressionText = expressionText;
        }

        public string ExpressionText { get; set; }

        public string Language
        {
            get { return "VB"; }
        }

        protected override TResult Execute(CodeActivityContext context)
        {
            object value = VisualBasicText.Evaluate(ExpressionText, context, typeof(TResult));
            return value == null ? default(TResult) : (TResult)value;
        }
    }

    public sealed class VisualBasicReference<TResult> : CodeActivity<Location<TResult>>
    {
        public VisualBasicReference()
        {
        }

        public VisualBasicReference(string expressionText)
        {
            ExpressionText = expressionText;
        }

        public string ExpressionText { get; set; }

        public string Language
        {
            get { return "VB"; }
        }

        protected override Location<TResult> Execute(CodeActivityContext context)
        {
            Location location = VisualBasicText.FindLocation(ExpressionText, context);
            Location<TResult> typed = location as Location<TResult>;
            if (typed == null)
            {
                throw new InvalidOperationException(string.Format("'{0}' is not a variable or argument of type {1} in scope.", ExpressionText, typeof(TResult)));
            }
            return typed;
        }
    }

    internal static class VisualBasicText
    {
        // The location of a variable or argument visible from the activity that owns the expression
        // (Visual Basic names ignore case).
        internal static Location FindLocation(string text, ActivityContext context)
        {
            string name = (text ?? string.Empty).Trim().TrimStart('[').TrimEnd(']');
            for (ActivityInstance scope = context.Instance.Parent; scope != null; scope = scope.Parent)
            {
                foreach (KeyValuePair<LocationReference, Location> entry in scope.VisibleLocations())
                {
                    if (string.Equals(entry.Key.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return entry.Value;
                    }
                }
            }
            return null;
        }

        internal static object Evaluate(string text, ActivityContext context, Type resultType)
        {
            string expression = (text ?? string.Empty).Trim();
            object value;
            if (expression.Length > 1 && expression[0] == '"' && expression[expression.Length - 1] == '"')
            {
                value = expression.Substring(1, expression.Length - 2).Replace("\"\"", "\"");
            }
            else if (string.Equals(expression, "Nothing", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            else if (string.Equals(expression, "True", StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "False", StringComparison.OrdinalIgnoreCase))
            {
                value = bool.Parse(expression);
            }
            else if (expression.Length > 0 && (char.IsDigit(expression[0]) || expression[0] == '-'))
            {
                long whole;
                double real;
                if (long.TryParse(expression, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                {
                    value = whole;
                }
                else if (double.TryParse(expression, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                {
                    value = real;
                }
                else
                {
                    throw Unsupported(expression);
                }
            }
            else
            {
                Location location = FindLocation(expression, context);
                if (location == null)
                {
                    throw Unsupported(expression);
                }
                value = location.Value;
            }

            if (value == null || resultType.IsInstanceOfType(value))
            {
                return value;
            }
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(resultType) ?? resultType, CultureInfo.InvariantCulture);
        }

        private static Exception Unsupported(string expression)
        {
            return new NotSupportedException(string.Format("The Visual Basic expression '{0}' can't be evaluated by the workflow runtime stand-in: it evaluates names in scope and literals only.", expression));
        }
    }
}
