/*
 * Holds an optional shared AlarmUtils instance and tests whether every flag of a reference
 * AlarmFields value is present in another.
 */
namespace Kernel.Alarm;

public abstract class AlarmUtils
{
    private static AlarmUtils sharedInstance = null;

    public static bool IsChecked(AlarmFields actual, AlarmFields referenceValue)
    {
        // Extra bits in actual don't matter; for example, 0b110 against 0b010 gives true, and a
        // zero referenceValue always gives true.
        return (actual & referenceValue) == referenceValue;
    }

    internal static bool HasNoInstance()
    {
        return sharedInstance == null;
    }

    internal static AlarmUtils GetInstance()
    {
        return sharedInstance;
    }
}
