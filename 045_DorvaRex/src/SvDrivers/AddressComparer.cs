using System.Collections.Generic;

namespace SvDrivers;

public class AddressComparer : IComparer<string>
{
    public int Compare(string? s1, string? s2)
    {
        // Numeric order only when both parse.
        if (int.TryParse(s1, out int n1) && int.TryParse(s2, out int n2))
        {
            return n1.CompareTo(n2);
        }
        // Mixed pairs such as "7" and "A1" compare as text.
        return s1.CompareTo(s2);
    }
}
