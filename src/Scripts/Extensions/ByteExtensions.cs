public static class ByteExtensions
{
    public static void SetBit(this byte b, int bit)
    {
        b |= (byte) (1 << bit);
    }

    public static void UnsetBit(this byte b, int bit)
    {
        b &= (byte) ~(1 << bit);
    }

    public static bool IsBitSet(this byte b, int bit)
    {
        return (b & (1 << bit)) != 0;
    }
}
