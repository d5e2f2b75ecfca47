/// <summary>
/// Sets, clears and tests one bit of a byte, where SetBit and UnsetBit change the caller's variable
/// through ref; for example, SetBit(3) on 0 gives 8.
/// </summary>
public static class ByteExtensions
{
    public static void SetBit(ref this byte b, int bit)
    {
        b |= (byte) (1 << bit);
    }

    public static void UnsetBit(ref this byte b, int bit)
    {
        b &= (byte) ~(1 << bit);
    }

    public static bool IsBitSet(this byte b, int bit)
    {
        return (b & (1 << bit)) != 0;
    }
}
