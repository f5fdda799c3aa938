/*
 * Records the names of created and replaced data types and holds one pending commit action and one
 * rollback action; whichever of Commit or Rollback runs first invokes its action at most once, and
 * later calls do nothing.
 */
using Kernel.Helpers.Drivers;
using System;
using System.Collections.Generic;

namespace Kernel.Helpers.Drivers;

public sealed class TagIntegrationDataTypeReconcileResult
{
    private readonly List<string> createdDataTypes = new();
    private readonly List<string> replacedDataTypes = new();
    private readonly object sync = new();
    private Action commitAction;
    private Action rollbackAction;
    private bool completed;

    public List<string> CreatedDataTypes => createdDataTypes;

    public List<string> ReplacedDataTypes => replacedDataTypes;

    /// <summary>
    /// Ignored once completed, so actions cannot be re-armed after Commit or Rollback; repeated
    /// calls before that overwrite earlier actions.
    /// </summary>
    internal void SetActions(Action rollback, Action commit)
    {
        lock (sync)
        {
            if (!completed)
            {
                rollbackAction = rollback;
                commitAction = commit;
            }
        }
    }

    public void Commit()
    {
        Action action;
        lock (sync)
        {
            if (completed)
            {
                return;
            }

            // Both actions are cleared under the lock so the other path can never run; the chosen
            // action is invoked after the lock is released.
            completed = true;
            action = commitAction;
            commitAction = null;
            rollbackAction = null;
        }
        action?.Invoke();
    }

    public void Rollback()
    {
        Action action;
        lock (sync)
        {
            if (completed)
            {
                return;
            }

            completed = true;
            action = rollbackAction;
            rollbackAction = null;
            commitAction = null;
        }

        action?.Invoke();
    }
}
