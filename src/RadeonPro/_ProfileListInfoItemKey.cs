namespace RadeonPro
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Sort key of a ProfileListInfo entry, and its own comparer: by last-played time, then by
    /// name.
    /// </summary>
    public sealed class _ProfileListInfoItemKey : IComparer<_ProfileListInfoItemKey>
    {
        public DateTime Time;
        public string Name;

        public _ProfileListInfoItemKey()
        {
        }

        public _ProfileListInfoItemKey(DateTime time, string name)
        {
            this.Time = time;
            this.Name = name;
        }

        public int Compare(_ProfileListInfoItemKey x, _ProfileListInfoItemKey y)
        {
            int result = DateTime.Compare(x.Time, y.Time);
            if (result == 0)
            {
                result = string.Compare(x.Name, y.Name, StringComparison.Ordinal);
            }
            return result;
        }
    }
}
