/*
 * Unloop counts increments and throws once the count exceeds max, so with max 3 the fourth
 * Increment throws.
 */
using System;

public class Unloop
{
    int i;
    readonly int max;

    public Unloop(int max)
    {
        i = 0;
        this.max = max;
    }

    public bool Increment()
    {
        if (++i > max)
        {
            throw new Exception("LOOP AVOIDED");
        }
        return true;
    }

    /// <summary>
    /// The ++ operator changes and returns the same instance.
    /// </summary>
    public static Unloop operator ++(Unloop o)
    {
        o.Increment();
        return o;
    }
}
