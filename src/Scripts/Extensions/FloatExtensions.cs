/*
 * Maps a value linearly between ranges and compares floats within an inclusive tolerance.
 */
using System;

public static class FloatExtensions
{
    public static float Remap(this float value, float oldMin, float oldMax, float newMin, float newMax)
    {
        // For example, 5 in 0..10 mapped to 100..200 gives 150.
        return (((value - oldMin) / (oldMax - oldMin)) * (newMax - newMin)) + newMin;
    }
    public static bool Approximately(this float a, float b, float epsilon = 0.001f)
    {
        return Math.Abs((a - b)) <= epsilon;
    }
}
