/*
 * Alarm history storage kinds; None is 2, so default zero is Proprietary.
 */
namespace Kernel.Helpers
{
    public enum AlarmHistoryType { None = 2, Proprietary = 0, Database = 1 }
}
