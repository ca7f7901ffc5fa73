namespace Common.Misc
{
    /// <summary>
    /// How the values of a list view column compare when it is sorted.
    /// </summary>
    public enum DataType
    {
        Text,
        Int,
        Long,
        Double,
        Currency,
        Decimal,
        DateTime
    }

    /// <summary>
    /// Which span two dates must share for Util.IsSameKind.
    /// </summary>
    public enum DateKind
    {
        SameDay,
        SameWeek,
        SameMonth,
        SameQuarter,
        SameYear
    }
}
