/*
 * Static helpers that raise negative integers to zero, reduce a value to a 0 or 1 flag, bound a
 * value to a range, and keep a value only when an allowed list contains it.
 */
using System.Collections.Generic;

internal sealed class MathUtil
{
    public MathUtil()
    {
    }

    public static int ClampToZero(int value)
    {
        if (value < 0)
            value = 0;
        return value;
    }

    public static int ToFlag(int value)
    {
        if (value != 0)
            return 1;
        return 0;
    }

    public static int Clamp(int value, int minValue, int maxValue)
    {
        if (value < minValue)
            value = minValue;
        else if (value > maxValue)
            value = maxValue;

        return value;
    }

    public sealed class ContainsFallback<T>
    {
        public ContainsFallback()
        {
        }

        /// <summary>
        /// List.Contains uses default equality, so value 3 with values {1, 2} returns defaultValue.
        /// </summary>
        public static T ValueOrFallback(T value, T defaultValue, T[] values)
        {
            List<T> list = new List<T>(values);
            if (!list.Contains(value))
                return defaultValue;
            return value;
        }
    }
}
