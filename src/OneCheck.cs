/*
 * Plain holder of one check's settings; only Name starts non-null, as empty.
 */
using System;

namespace dPanel
{
    public class OneCheck
    {
        public Range Range;
        public String Pattern;
        public String Name = String.Empty;
        public String ErrorMsg;

        public OneCheck() { }
    }
}
