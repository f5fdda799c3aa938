/*
 * Marks a class as a library document source; applies once per class and is not inherited.
 */
using System;

namespace ZentaDex
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class BriteDexAttribute : Attribute
    {
    }
}
