using System.Collections.Generic;

namespace SvDrivers;

public class AddressComparer : IComparer<string>
{
    public int Compare(string? s1, string? s2)
    {
        // Numeric order only when both parse.
        bool p1 = int.TryParse(s1, out int n1);
        bool p2 = int.TryParse(s2, out int n2);
        if (p1 && p2)
        {
            return n1.CompareTo(n2);
        }
        // In mixed pairs such as "7" and "A1" the numeric label sorts first.
        if (p1 != p2)
        {
            return p1 ? -1 : 1;
        }
        return s1.CompareTo(s2);
    }
}
