/*
 * Validation attribute that accepts a value only when it lies between Minimum and Maximum, both
 * ends included, compared as decimal. The constructors that take only a maximum leave the minimum
 * at zero, so [Range(10)] accepts 0 through 10 and rejects -1.
 */
using System;

namespace GaldaLor.Validate
{
    /// <summary>
    /// A Range attribute specifies a minimum and maximum bounds on the
    /// values supplied.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RangeAttribute : Attribute, IValidatorAttribute
    {
        private Decimal minimum;
        private Decimal maximum;

        public RangeAttribute(double max)
        {
            this.maximum = (Decimal)max;
        }

        public RangeAttribute(double min, double max)
        {
            this.minimum = (Decimal)min;
            this.maximum = (Decimal)max;
        }

        public RangeAttribute(long max)
        {
            this.maximum = (Decimal)max;
        }

        public RangeAttribute(long min, long max)
        {
            this.minimum = (Decimal)min;
            this.maximum = (Decimal)max;
        }

        public Decimal Minimum {
            get { return minimum; }
            internal set { minimum = value; }
        }

        public Decimal Maximum {
            get { return maximum; }
            internal set { maximum = value; }
        }

        public bool IsValid(string value)
        {
            return IsValid(Decimal.Parse(value));
        }

        public bool IsValid(Decimal value)
        {
            return value >= minimum && value <= maximum;
        }

        /// <summary>
        /// Only a boxed Decimal is compared directly. Any other type, including int or double, goes
        /// through ToString and Decimal.Parse, so text that is not a number throws FormatException
        /// instead of returning false.
        /// </summary>
        public bool IsValid(object fieldValue)
        {
            if (fieldValue == null)
            {
                return false;
            }

            if (fieldValue.GetType().IsAssignableFrom(typeof(Decimal)))
            {
                return IsValid((Decimal)fieldValue);
            }

            return IsValid(fieldValue.ToString());
        }

        /// <summary>
        /// Null passes here, although IsValid(object) returns false for it. An out-of-range value
        /// becomes a ValidationError for ValidationEngine to collect.
        /// </summary>
        void IValidatorAttribute.Validate(object value, string fieldName)
        {
            if (value == null)
            {
                return;
            }

            if (!IsValid(value))
            {
                throw new ValidationError(this, fieldName, "{0} is out of range; it must be between {1} and {2}.", value.ToString(), Minimum, Maximum);
            }
        }
    }
}
