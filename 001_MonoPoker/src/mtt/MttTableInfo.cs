/*
 * Plain data: MttTableInfo carries a list of MttTable records, and neither list is created here,
 * so both start null.
 */
using System.Collections.Generic;

namespace mtt
{
    public class MttTableInfo
    {
        public List<MttTable> mttTables;
    }
    
    public class MttTable
    {
        public string tbl;
        public int pl;
        public int st;
        public int lt;
        public List<int> players;
    }
}
