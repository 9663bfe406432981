/*
 * Converts between a workflow InArgument<Int32> and a plain integer for WPF binding. Convert
 * unwraps only literal expressions, and ConvertBack wraps an Int32 in a new literal argument.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Windows.Data;
using System.Globalization;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class IntToInargumentIntConverter : IValueConverter
    {
        public object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value != null && value is InArgument<Int32>)
            {
                Activity<Int32> e = (value as InArgument<Int32>).Expression;
                // Any expression that is not a Literal<Int32>, such as a VB expression, yields
                // null, so the bound control shows nothing.
                if (e != null && e is Literal<Int32>)
                {
                    return (e as Literal<Int32>).Value;
                }
            }

            return null;
        }
        
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Non-integer input, including null, returns null rather than an argument.
            if (value is Int32)
            {
                return new InArgument<Int32>(new Literal<Int32>((Int32)value));
            }

            return null;
        }
    }
}
