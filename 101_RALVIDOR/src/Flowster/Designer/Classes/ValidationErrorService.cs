/*
 * Designer validation-error service that keeps the list it is given but discards every error
 * reported to it, so nothing is displayed.
 */
using System.Activities.Presentation;
using System.Activities.Presentation.Validation;
using System.Collections.Generic;
using System.Collections;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class ValidationErrorService : IValidationErrorService
    {
        IList _errorList;
        public ValidationErrorService(IList errorList)
        {
            this._errorList = errorList;
        }

        public void ShowValidationErrors(IList<ValidationErrorInfo> errors)
        {
            //do nothing
        }
    }
}
