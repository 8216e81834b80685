/*
 * Orders strings by their position in the SngStatus enum after lower-casing them. A string that
 * does not parse compares as the enum's default value.
 */
using MonoPoker.Priridor.common;
using System.Collections.Generic;

namespace MonoPoker.Utilities
{
    public class CustomComparer : IComparer<string>
    {
        public CustomComparer()
        {
        }

        public int Compare(string x, string y)
        {
            SngStatus _x, _y;
            System.Enum.TryParse(x.ToLower(), out _x);
            System.Enum.TryParse(y.ToLower(), out _y);
            return _x.CompareTo(_y);
        }
    }
}
