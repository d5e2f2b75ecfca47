/*
 * Compares a prefix or suffix char by char with ordinal equality, returning false early when the
 * pattern is longer than the string.
 */
using UnityEngine;

public static class StringExtensions
{
    public static bool StartsWithFast(this string str, string prefix)
    {
        if (prefix.Length > str.Length) { return false; }
        for (int i = 0; i < prefix.Length; i++)
        {
            if (str[i] != prefix[i])
            {
                return false;
            }
        }
        // An empty prefix skips the loop and matches any string.
        return true;
    }

    public static bool EndsWithFast(this string str, string suffix)
    {
        if (suffix.Length > str.Length) { return false; }
        // idx lines the suffix up with the string's end, so "hello" with "lo" compares from index
        // 3.
        int idx = str.Length - suffix.Length;
        for (int i = 0; i < suffix.Length; i++)
        {
            if (str[idx + i] != suffix[i])
            {
                return false;
            }
        }
        return true;
    }
}
