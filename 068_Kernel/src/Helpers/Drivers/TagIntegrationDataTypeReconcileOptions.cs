/*
 * Holds optional settings: a flag for skipping persistence, plus two callbacks, one taking a
 * TagManager and one a string.
 */
using Kernel.Tag;
using System;

namespace Kernel.Helpers.Drivers;

public sealed class TagIntegrationDataTypeReconcileOptions
{
    public bool SkipPersistence { get; set; }

    public Action<TagManager> BeforeSave { get; set; }

    public Action<string> BeforePropagate { get; set; }
}
