internal interface IRecordSource
{
    int GetKind();
    byte[] GetPayload();
    long GetTimestamp();
}
