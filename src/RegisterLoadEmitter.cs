internal sealed class RegisterLoadEmitter : InstructionEmitter
{
	private readonly OpCode task;

	public RegisterLoadEmitter(OpCode task)
	{
		this.task = task;
	}

	public override void Emit(EmitContext2 state, ref CodeWriter physicalMapping)
	{
		var data = state.toz;
		physicalMapping.unb(task);
		if (data.trp == OperandKind.Bits64) {
			physicalMapping.urn(Register2.RBX);
		}
		else if (data.trp == OperandKind.Bits32) {
			physicalMapping.urn(Register2.EBX);
		}
		else {
			physicalMapping.urn(Register2.BX);
		}
		physicalMapping.urq(Register2.AL);
		physicalMapping.uoj(Opcode.Xlat);
	}

}
