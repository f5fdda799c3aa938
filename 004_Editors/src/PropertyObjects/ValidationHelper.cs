/*
 * Validates a tag string by passing it to a new TagsValidationRules instance's ValidateScript with
 * fixed flags and returning that result.
 */
using System;
using Editors.Controls.Validation;
using Editors.PropertyObjects;

namespace Editors.PropertyObjects
{
    public abstract class ValidationHelper
    {
        public static Boolean ValidateTag(string _tag)
        {
            TagsValidationRules _TagValidator = new TagsValidationRules();

            return _TagValidator.ValidateScript(_tag, false, true, false);
        }
    }
}
