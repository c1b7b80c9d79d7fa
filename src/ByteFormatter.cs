public static class ByteFormatter
{
    public static string ToHex(byte[] data)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(data.Length * 3);
        byte[] array = data;
        foreach (byte b in array)
        {
            stringBuilder.Append(StringTable2.Get(-1980161236)[b >> 4]);
            stringBuilder.Append(StringTable2.Get(-1980161236)[b & 0xF]);
            stringBuilder.Append(StringTable2.Get(-1980135907));
        }
        return stringBuilder.ToString().TrimEnd();
    }

    public static string ToPlaceholders(byte[] data)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(data.Length * 3);
        byte[] array = data;
        foreach (byte b in array)
        {
            stringBuilder.Append(StringTable2.Get(-1980161221));
        }
        return stringBuilder.ToString().TrimEnd();
    }
}
