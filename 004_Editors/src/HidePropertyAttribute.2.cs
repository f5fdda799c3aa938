/*
 * A marker attribute with no members, so applying it carries no data.
 */
using System;

namespace Editors
{
    public class HidePropertyAttribute : Attribute
    {
    }
}
