/*
 * Carries a format string plus argument values as settable properties, each backed by a private
 * field with no checks, so unset members read as null.
 */
namespace WebAppServerApi.Models;

public class ArgsModel
{
    string FormatFormat;

    public string Format
    {
        get { return FormatFormat; }
        set { FormatFormat = value; }
    }

    object Arg0Arg0;

    public object Arg0
    {
        get { return Arg0Arg0; }
        set { Arg0Arg0 = value; }
    }

    object Arg1Arg1;

    public object Arg1
    {
        get { return Arg1Arg1; }
        set { Arg1Arg1 = value; }
    }

    object Arg2Arg2;

    public object Arg2
    {
        get { return Arg2Arg2; }
        set { Arg2Arg2 = value; }
    }

    object Arg3Arg3;

    public object Arg3
    {
        get { return Arg3Arg3; }
        set { Arg3Arg3 = value; }
    }

    object[] ArgsArgs;

    /// <summary>
    /// Kept separate from Arg0 through Arg3: setting one never changes the others.
    /// </summary>
    public object[] Args
    {
        get { return ArgsArgs; }
        set { ArgsArgs = value; }
    }
}
