/*
 * Pairs a type letter with a priority number; GetCode and ToString join them, so type w and
 * priority 3 give w3.
 */
using System;

namespace torviren
{
    public class ErrorCode : IComparable<ErrorCode>
    {
        private string type;
        private int prio;

        public ErrorCode(String type, int prio)
        {
            this.type = type;
            this.prio = prio;
        }
        public string GetCode()
        {
            return type + prio.ToString();
        }
        /// <summary>
        /// Priority 0 counts as OK whatever the type.
        /// </summary>
        public Boolean IsOK()
        {
            return prio == 0;
        }
        public Boolean IsWarning()
        {
            return type == "w";
        }
        public Boolean IsError()
        {
            return type == "e";
        }
        public override String ToString()
        {
            return GetCode();
        }
        /// <summary>
        /// Sorting is descending by priority, so the highest priority comes first; a null other
        /// compares as equal.
        /// </summary>
        public int CompareTo(ErrorCode other)
        {
            if (other == null)
            {
                return 0;
            }
            return other.prio.CompareTo(prio);
        }
    }
}
