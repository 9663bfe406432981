using System;
using System.Collections.Generic;
using System.Reflection;

namespace GaldaLor.Validate
{
    public class ValidationEngine
    {
        /// <summary>
        /// Errors accumulate across calls, so a reused engine reports earlier errors again; each
        /// caller shown creates a new engine.
        /// </summary>
        List<ValidationError> errors = new List<ValidationError>();

        /// <summary>
        /// Create a new ValidationEngine to perform tests on objects.
        /// Any error found is contained in an array of ValidationErrors.
        /// </summary>
        public ValidationEngine()
        {

        }

        /// <summary>
        /// Performs validation on the given object passed.
        /// </summary>
        /// <param name="obj">Object containing the fields to be checked by the ValidationEngine</param>
        public void Validate(object obj)
        {
            // All checks run first; one exception then carries every error.
            ValidateNoThrow(obj);
            if (errors.Count > 0)
                throw new ValidationException(errors.ToArray());
        }

        /// <summary>
        /// Validates the properties of the given object and any extra checks it provides
        /// </summary>
        /// <param name="obj">Object containing the fields to be checked by the ValidationEngine</param>
        private void ValidateNoThrow(object obj)
        {
            ValidateProperties(obj);  // Properties are marked with Validator attributes
            IValidatable extra = obj as IValidatable;
            if (extra != null)
            {
                // Validators might throw during the course of the call, but there
                // might also be other validation errors to report as well.
                try
                {
                    // Only ValidationError is collected; any other exception type propagates and
                    // stops validation.
                    extra.ValidateExtra();
                }
                catch (ValidationError e)
                {
                    errors.Add(e);
                }
            }
        }

        /// <summary>
        /// Perform validation on the given object using the instances corresponding attributes
        /// </summary>
        /// <param name="obj">Object containing the fields to be checked by the ValidationEngine</param>
        private void ValidateProperties(object obj)
        {
            // Only public instance properties are read, so validator attributes on fields are
            // never applied here.
            PropertyInfo[] properties = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo property in properties)
            {
                ValidateProperty(obj, property);
            }
        }

        /// <summary>
        /// Validation of an object&rsquo;s properties, executing only the ones
        /// we declared with the Validator attribute
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="property"></param>
        private void ValidateProperty(object obj, PropertyInfo property)
        {
            object value = property.GetValue(obj, null);
            // Inherited attributes count too, matched through the IValidatorAttribute interface.
            object[] attributes = property.GetCustomAttributes(typeof(IValidatorAttribute), true);

            ValidateAttributes(value, property.Name, attributes);
            // Array elements are validated as objects in their own right; properties of other
            // class types are not descended into.
            if (property.PropertyType.IsArray)
            {
                ValidateArrayItems((Array)value);
            }
        }

        /// <summary>
        /// Validate attributes passed in, recording any error with the validator's known name
        /// </summary>
        /// <param name="value">the value of the attribute to be checked</param>
        /// <param name="name">name of the attribute to be checked</param>
        /// <param name="attributes">Array of IValidatorAttributes for the associated attribute</param>
        private void ValidateAttributes(object value, string name, object[] attributes)
        {
            if (attributes.Length > 0)
            {
                foreach (object attribute in attributes)
                {
                    IValidatorAttribute validator = attribute as IValidatorAttribute;
                    try
                    {
                        validator.Validate(value, name);
                    }
                    catch (ValidationError e)
                    {
                        // A failing attribute does not stop the remaining attributes on the same
                        // property.
                        errors.Add(e);
                    }
                }
            }
        }

        /// <summary>
        /// Validate all items within the array
        /// </summary>
        /// <param name="value">array containing valid</param>
        private void ValidateArrayItems(Array value)
        {
            // A null array counts as valid.
            if (value == null)
                return;

            for (int i = 0; i < value.Length; i++)
            {
                object obj = value.GetValue(i);
                this.ValidateNoThrow(obj);
            }
        }
    }
}
