using System.Security.Cryptography;

internal interface IRandomSource
{
    int GetRounds();
    int GetSaltSize();
    int FillRandom(byte[] input, int inputOffset, int length, byte[] output, int outputOffset, RandomNumberGenerator random);
}
