internal sealed class ConditionalEmitter3 : EmitterBase
{
	private readonly InstructionEmitter defaultEmitter;

	private readonly InstructionEmitter alternateEmitter;

	public ConditionalEmitter3(InstructionEmitter defaultEmitter, InstructionEmitter alternateEmitter)
	{
		this.defaultEmitter = defaultEmitter;
		this.alternateEmitter = alternateEmitter;
	}

	public override void EmitCode(EmitContext2 context, ref CodeWriter writer)
	{
		InstructionEmitter emitter = ((!context.tpk) ? defaultEmitter : alternateEmitter);
		emitter.Emit(context, ref writer);
	}
}
