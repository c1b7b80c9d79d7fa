/*
 * Holds small data types for a disassembly and metadata view. InstructionWriter turns a symbol
 * operand into typed text pieces. Every write method ends in the one abstract WriteStringOperand,
 * so a subclass that implements only that still receives all text. LazyValue builds a value on
 * first read and can drop it again. ResourceEntry2 looks up its name, owner and image bytes
 * through the shared ModuleLoader tables and returns empty results while those tables are not
 * loaded.
 */
#nullable enable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Mono.Cecil;

public abstract class InstructionWriter {
	public abstract void WriteStringOperand(string text, OpCode2 kind);

	public virtual void WriteNamedOperand(in CodeWriter instruction, string text, SourceRef source) {
		WriteStringOperand(text, OpCode2.Prefix);
	}

	public virtual void WriteName(in CodeWriter instruction, string text) {
		WriteStringOperand(text, OpCode2.Mnemonic);
	}

	public virtual void WriteInstruction(in CodeWriter instruction, int operand, int instructionOperand, string text, ulong value, OperandSize2 size, OpCode2 kind) {
		WriteStringOperand(text, kind);
	}

	public virtual void WriteTypeReference(in CodeWriter instruction, int operand, int instructionOperand, string text, TypeToken token) {
		WriteStringOperand(text, OpCode2.Decorator);
	}

	public virtual void WriteFieldReference(in CodeWriter instruction, int operand, int instructionOperand, string text, Register2 register) {
		WriteStringOperand(text, OpCode2.Register);
	}

	/// <summary>
	/// When the label has an alternatives array, each part is written with its own text kind and
	/// the primary label is skipped, even if the array is empty. Otherwise the primary label is
	/// written only when it is non-null.
	/// </summary>
	public virtual void WriteHandlerTable(in CodeWriter instruction, int operand, int instructionOperand, ulong address, in Token symbol) {
		Choice text = symbol.Label;
		NamedTypeRef[]? parts = text.alternatives;
		if (parts != null) {
			foreach (NamedTypeRef part in parts) {
				WriteStringOperand(part.Label, part.Payload);
			}
			return;
		}
		{
			string? single = text.primary.Label;
			if (single != null) {
				WriteStringOperand(single, text.primary.Payload);
			}
		}
	}

	/// <summary>
	/// Always writes the sign for signed symbols and puts no spaces around operators.
	/// </summary>
	internal void WriteBranchTarget(in CodeWriter instruction, int operand, int instructionOperand, ScanContext context, in NumberFormatter formatter, in SegmentDescriptor segment, ulong address, in Token symbol, bool writeAddress) {
		WriteBranch(in instruction, operand, instructionOperand, context, in formatter, in segment, address, in symbol, writeAddress, true, false);
	}

	/// <summary>
	/// The offset is the address minus the symbol's Handle, negated when the symbol is flagged
	/// Signed. For example, address 0x1010 against Handle 0x1000 gives 16, which is written as an
	/// operator followed by a number sized Int8.
	/// </summary>
	internal void WriteBranch(in CodeWriter instruction, int operand, int instructionOperand, ScanContext context, in NumberFormatter formatter, in SegmentDescriptor segment, ulong address, in Token symbol, bool writeAddress, bool writeMinusIfSigned, bool spacesBetweenOperators) {
		long displacement = (long)(address - symbol.Handle);
		if ((symbol.Flags & BodyFlags.Signed) != 0) {
			if (writeMinusIfSigned) {
				WriteStringOperand(StringTable2.Get(-1980130294), OpCode2.Operator);
			}
			displacement = -displacement;
		}
		WriteHandlerTable(in instruction, operand, instructionOperand, address, in symbol);
		OperandSize2 size;
		string addressText;
		if (displacement != 0L) {
			if (spacesBetweenOperators) {
				WriteStringOperand(StringTable2.Get(-1980135907), OpCode2.Text);
			}
			// Keeps the signed offset's bit pattern for the number callback, so -200 is passed as
			// its two's-complement ulong while only the magnitude is printed.
			ulong originalDisplacement = (ulong)displacement;
			if (displacement < 0L) {
				WriteStringOperand(StringTable2.Get(-1980130294), OpCode2.Operator);
				displacement = -displacement;
				// Negative offsets allow one more step than positive ones, matching signed ranges.
				// A magnitude of 128 still fits Int8 here, but on the positive side 128 moves to
				// Int16. An offset of -200 is reported as Int16.
				if (displacement <= 128L) {
					size = OperandSize2.Int8;
				} else if (displacement <= 32768L) {
					size = OperandSize2.Int16;
				} else if (displacement <= 2147483648L) {
					size = OperandSize2.Int32;
				} else {
					size = OperandSize2.Int64;
				}
			} else {
				WriteStringOperand(StringTable2.Get(-1980117843), OpCode2.Operator);
				if (displacement <= 127L) {
					size = OperandSize2.Int8;
				} else if (displacement <= 32767L) {
					size = OperandSize2.Int16;
				} else if (displacement <= 2147483647L) {
					size = OperandSize2.Int32;
				} else {
					size = OperandSize2.Int64;
				}
			}
			if (spacesBetweenOperators) {
				WriteStringOperand(StringTable2.Get(-1980135907), OpCode2.Text);
			}
			string displacementText = formatter.FormatUInt64WithFlag(context, in segment, (ulong)displacement, false);
			WriteInstruction(in instruction, operand, instructionOperand, displacementText, originalDisplacement, size, OpCode2.Number);
		}
		// The absolute address is written between punctuation tokens and sized by the smallest
		// unsigned width that holds it. For example, 0x1234 is sized UInt16 and 0x12345678 is
		// sized UInt32.
		if (writeAddress) {
			WriteStringOperand(StringTable2.Get(-1980135907), OpCode2.Text);
			WriteStringOperand(StringTable2.Get(-1980134370), OpCode2.Punctuation);
			if (address <= 65535ul) {
				addressText = formatter.FormatUInt16WithFlag(context, in segment, (ushort)address, true);
				size = OperandSize2.UInt16;
			} else if (address <= 4294967295ul) {
				addressText = formatter.FormatUInt32WithFlag(context, in segment, (uint)address, true);
				size = OperandSize2.UInt32;
			} else {
				addressText = formatter.FormatUInt64WithFlag(context, in segment, address, true);
				size = OperandSize2.UInt64;
			}
			WriteInstruction(in instruction, operand, instructionOperand, addressText, address, size, OpCode2.Number);
			WriteStringOperand(StringTable2.Get(-1980134362), OpCode2.Punctuation);
		}
	}
}

/// <summary>
/// Single-slot cache whose factory runs once until the value is released or overwritten. Reads
/// check the flag, lock on the factory delegate, and check again.
/// </summary>
public struct LazyValue<T> : EnumerableBase<T>, ICacheMarker, IEnumerable, IDisposable, IEnumerable<T> {
	private readonly Func<T> valueFactory;
	private T cachedValue;
	private bool hasValue;

	public LazyValue(Func<T> valueFactory) {
		this.valueFactory = valueFactory;
		cachedValue = default!;
		hasValue = false;
	}

	public readonly bool HasValue() {
		return hasValue;
	}

	private void SetHasValue(bool value) {
		hasValue = value;
	}

	public T Value {
		get {
			if (!HasValue()) {
				lock (valueFactory) {
					if (!HasValue()) {
						cachedValue = valueFactory();
						SetHasValue(true);
					}
				}
			}
			return cachedValue;
		}
		set {
			lock (valueFactory) {
				cachedValue = value;
				SetHasValue(true);
			}
		}
	}

	/// <summary>
	/// For a disposable T, the cached object is disposed under the lock before the flag clears, so
	/// the next read of Value runs the factory again. A null cached value is skipped. For other
	/// types only the flag clears, and the old value stays in the field.
	/// </summary>
	public void ReleaseValue() {
		if (typeof(IDisposable).IsAssignableFrom(typeof(T))) {
			if (HasValue()) {
				lock (valueFactory) {
					if (HasValue()) {
						((IDisposable?)cachedValue)?.Dispose();
						SetHasValue(false);
					}
				}
			}
		} else {
			SetHasValue(false);
		}
	}

	/// <summary>
	/// Yields the cached value once when present and nothing otherwise. It never runs the factory.
	/// </summary>
	IEnumerator<T> IEnumerable<T>.GetEnumerator() {
		if (HasValue()) {
			yield return cachedValue;
		}
	}

	public IEnumerator GetEnumerator() {
		if (HasValue()) {
			yield return cachedValue;
		}
	}

	public void Dispose() {
		ReleaseValue();
	}
}

#nullable disable
#nullable enable annotations
/// <summary>
/// Describes a resource by its indexes into the tables held by ModuleLoader. Each lookup gives null
/// or an empty result while the matching table is not loaded.
/// </summary>
public sealed class ResourceEntry2 {
	public int NameIndex;
	public int TableIndex;

	[Layout(Size = 24f)]
	public int Weight;

	public uint Attributes;

	public string? Name {
		get {
			if (ModuleLoader.Table != null) {
				DataFile table = ModuleLoader.Table;
				return table.GetCachedString(NameIndex);
			}
			return null;
		}
	}

	public ConstraintSource? ResolveOwner() {
		DataSource? index = ModuleLoader.Index;
		if (index == null) {
			return null;
		}
		return index.GetSource(TableIndex);
	}

	public TreeNode2? ResolveTarget() {
		if (ResolveOwner() == null) {
			return null;
		}
		return ReflectionHelpers.GetTreeNode(ResolveOwner());
	}

	public int GetKey() {
		return KeyCalculator.Calculate(this);
	}

	public FunctionEntry? ResolveSymbol() {
		DataFile? table = ModuleLoader.Table;
		if (table == null) {
			return null;
		}
		return table.GetFunctionEntry(this);
	}

	/// <summary>
	/// Without a loaded table this falls back to the default object text. Otherwise it joins fixed
	/// text pieces with the name and the resolved target.
	/// </summary>
	public override string ToString() {
		if (ModuleLoader.Table == null) {
			return base.ToString();
		}
		DefaultInterpolatedStringHandler builder = new DefaultInterpolatedStringHandler(40, 2);
		builder.AppendLiteral(StringTable2.Get(-1980221821));
		builder.AppendFormatted(Name);
		builder.AppendLiteral(StringTable2.Get(-1980221779));
		builder.AppendFormatted(ResolveTarget());
		builder.AppendLiteral(StringTable2.Get(-1980135915));
		return builder.ToStringAndClear();
	}

	/// <summary>
	/// Only a composite node that is not a wrapper, optional or a list qualifies, and its
	/// definition name must begin with a fixed prefix. The remainder of the name after removing the
	/// prefix is parsed as the byte count, so prefix plus 32 reads 32 bytes. A non-numeric
	/// remainder makes int.Parse throw.
	/// </summary>
	public byte[] ImageBytes {
		get {
			TreeNode2? node = ResolveTarget();
			if (node == null || (node.isWrapper || node.isOptional || !node.isComposite || node.isList)) {
				return Array.Empty<byte>();
			}
			if (ResolveTarget().definition.Name?.StartsWith(StringTable2.Get(-1980221768)) != true) {
				return Array.Empty<byte>();
			}
			int size = int.Parse(ResolveTarget().definition.Name.Replace(StringTable2.Get(-1980221768), string.Empty));
			// The entry's key selects a source span whose start maps to a base index. A base index
			// of zero or less means there is no stored data, and an empty array is returned.
			int sourceIndex = ModuleLoader.Table.GetSourceSpan(GetKey()).Item1;
			int baseIndex = ModuleLoader.Table.GetBaseIndex(sourceIndex);
			if (baseIndex <= 0) {
				return Array.Empty<byte>();
			}
			return ModuleLoader.Table.ReadBytesAt(baseIndex, size);
		}
	}
}
