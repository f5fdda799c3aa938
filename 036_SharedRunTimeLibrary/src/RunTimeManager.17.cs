/*
 * Runs RequestEngineCheck on a pool thread, so the caller isn't blocked and nothing awaits the
 * result.
 */
using System;
using System.Threading.Tasks;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private async void StartEngineCheck()
        {
            await Task.Run(() => RequestEngineCheck());
        }
    }
}
