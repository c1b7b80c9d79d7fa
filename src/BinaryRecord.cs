#nullable enable

public sealed class BinaryRecord {
	private int id;
	private int flags;
	private short kind;
	private byte[] value;

	public int Id {
		get => id;
		set => id = value;
	}

	public int GetFlags() {
		return flags;
	}

	public void SetFlags(int newFlags) {
		flags = newFlags;
	}

	public short GetKind() {
		return kind;
	}

	public void SetKind(short newKind) {
		kind = newKind;
	}

	public byte[] Value {
		get => value;
		set => this.value = value;
	}
}
