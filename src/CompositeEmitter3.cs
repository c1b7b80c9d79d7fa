#nullable enable
using System;

internal sealed class CompositeEmitter3 : EmitterBase
{
	public CompositeEmitter3(InstructionEmitter jmp, InstructionEmitter jg, InstructionEmitter jl)
	{
		emitters = new InstructionEmitter[]
		{
			jmp ?? throw new ArgumentNullException(StringTable2.net(-1980228505)),
			jg ?? throw new ArgumentNullException(StringTable2.net(-1980228502)),
			jl ?? throw new ArgumentNullException(StringTable2.net(-1980228483)),
			aiw.lkn
		};
	}

	public override void EmitCode(EmitContext2 state, ref CodeWriter physicalMapping)
	{
		this.emitters[(int)state.toz.trn].Emit(state, ref physicalMapping);
	}

	private readonly InstructionEmitter[] emitters;
}
