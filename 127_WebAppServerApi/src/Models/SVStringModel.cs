/*
 * Groups two strings, a case flag and three integers as plain properties over private fields; it
 * stores values and performs no string work itself.
 */
namespace WebAppServerApi.Models;

public class SVStringModel
{
    string StrAStr;

    public string StrA
    {
        get { return StrAStr; }
        set { StrAStr = value; }
    }

    string StrBStrB;

    public string StrB
    {
        get { return StrBStrB; }
        set { StrBStrB = value; }
    }

    bool IgnoreCaseIgnoreCase;

    public bool IgnoreCase
    {
        get { return IgnoreCaseIgnoreCase; }
        set { IgnoreCaseIgnoreCase = value; }
    }

    int IndexAIndexA;

    /// <summary>
    /// No range check: negative or too-large values are stored as given, and unset indexes and
    /// Length read as 0.
    /// </summary>
    public int IndexA
    {
        get { return IndexAIndexA; }
        set { IndexAIndexA = value; }
    }

    int IndexBIndexB;

    public int IndexB
    {
        get { return IndexBIndexB; }
        set { IndexBIndexB = value; }
    }

    int LengthLength;

    public int Length
    {
        get { return LengthLength; }
        set { LengthLength = value; }
    }
}
