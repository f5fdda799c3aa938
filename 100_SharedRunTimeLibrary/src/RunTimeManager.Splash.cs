/*
 * The start-up progress of the Linux runtime. The Windows copy (036) shows it in a splash window; the Linux runtime
 * has no window and writes each step to its console.
 */
using System;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private void UpdateSplash(double increment, string description)
        {
            Console.WriteLine(description);
        }

        private void CloseSplash()
        {
        }
    }
}
