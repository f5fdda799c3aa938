/*
 * Checks a tag string by handing it to a new TagsValidationRules instance and returning what its
 * ValidateScript call reports, with fixed false, true, false flags.
 */
using System.Windows.Controls;
using Editors.ConfigParser;
using Kernel;
using System.IO.Compression;
using Editors.PropertyObjects;

namespace Editors.PropertyObjects
{
    public abstract class ValidationHelper
    {
        public static bool ValidateTag(string _tag)
        {
            Editors.Controls.Validation.TagsValidationRules rules = new Editors.Controls.Validation.TagsValidationRules();

            return rules.ValidateScript(_tag,false, true, false);

        }
    }
}
