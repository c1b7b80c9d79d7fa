/*
 * Declares contracts for byte buffers, block and cipher transforms, record and file sources,
 * random filling, rendering, item providers, sequences and a controller service host; no
 * implementations appear here. Buffers are disposable and read or write single bytes by index.
 * Block transforms and the cipher engine both take an encryption direction and ConfigOptions in
 * Initialize. The random source receives a System.Security.Cryptography RandomNumberGenerator from
 * its caller rather than creating one.
 */
using System;
using System.Security.Cryptography;

internal interface IBlockTransform
{
    string GetName();
    void Initialize(bool forEncryption, ConfigOptions options);
    int GetBlockSize();
    bool IsFinal();
    /// <summary>
    /// Takes an input buffer and offset plus an output buffer and offset, and returns an int.
    /// </summary>
    int TransformBlock(byte[] input, int inputOffset, byte[] output, int outputOffset);
    void Reset();
}

internal interface ICipherEngine
{
    string GetAlgorithmName();
    void Initialize(bool forEncryption, ConfigOptions options);
    int GetKeySize();
    int GetUpdateSize(int length);
    int GetPadding(int length);
    byte[] Encrypt(byte[] input);
    byte[] TransformBytes(byte[] input, int offset, int length);
    int Hash(byte[] input, byte[] output, int outputOffset);
    /// <summary>
    /// Transform and TransformRange share the same signature: an input range given by offset and
    /// length, and an output buffer with a start offset.
    /// </summary>
    int Transform(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
    byte[] GetIv();
    byte[] FinishBytes(byte[] input);
    byte[] FinishRange(byte[] input, int offset, int length);
    int ValidateLength(byte[] output, int outputOffset);
    int FinishInto(byte[] input, byte[] output, int outputOffset);
    int TransformRange(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
    void Finish();
}

public interface IRenderer
{
    /// <summary>
    /// The writer is passed with in, so Draw can read it but cannot reassign it. flags and segment
    /// are passed by ref and may be changed for the caller.
    /// </summary>
    void Draw(in CodeWriter writer, int x, int y, ref PackedFlags flags, ref SegmentDescriptor segment);
}

internal interface IItemProvider
{
    ProviderBase GetItem();
}

internal interface ISequence<T> : ISequenceBase
{
    /// <summary>
    /// foreach binds to a GetEnumerator method by pattern, so an ISequence&lt;T&gt; can be iterated
    /// through this SequenceCursor&lt;T&gt; without IEnumerable&lt;T&gt;.
    /// </summary>
    SequenceCursor<T> GetEnumerator();
}

/// <summary>
/// Every method except SetCallback takes an index first and returns an int status. Query, Lookup,
/// Fetch and Resolve deliver their results through out parameters.
/// </summary>
internal interface IServiceHost
{
    int Initialize(int index, ServiceRequest request);
    int Query(int index, out ControllerInputState state);
    int Send(int index, nint first, nint second, nint third, nint fourth);
    void SetCallback(ServiceCallback callback);
    int Lookup(int index, ServiceQuery query, out ServiceItem item);
    int Fetch(int index, int slot, out ServiceStatus status);
    int Resolve(int index, ServiceOptions options, out ServiceResolution result);
}
