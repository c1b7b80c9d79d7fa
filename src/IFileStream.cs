internal interface IFileStream
{
    void Open();
    string GetPath();
    int ReadInto(byte[] buffer, int count);
    int Write(byte[] buffer);
}
