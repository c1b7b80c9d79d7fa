using System;

/// <summary>
///     Builds the handler for every opcode from the lookup tables, once.
/// </summary>
internal static class InstructionTable2
{
	/// <summary>
	///     The handler for each opcode, indexed by the opcode's value.
	/// </summary>
	public static readonly InstructionBase2[] Instructions;

	static InstructionTable2()
	{
		uint[] arguments = LookupTables.PrimaryTable;
		uint[] instructions = LookupTables.SecondaryTable;
		uint[] groups = LookupTables.TertiaryTable;
		InstructionBase2[] finalInstructions = new InstructionBase2[4318];
		int i2 = 0;
		LabelApplier m = new LabelApplier();
		for (; i2 < arguments.Length; i2++)
		{
			GroupId r = (GroupId)groups[i2];
			InstructionBase2 g;

			switch ((ajb)((uint)r & 7))
			{
			case ajb.Legacy:
				OpCode u0 = (OpCode)i2;
				if (u0 == OpCode.Invalid)
				{
					g = m;
				}
				else if (u0 <= OpCode.DeclareQword)
				{
					g = new bez(u0);
				}
				else
				{
					g = new nb((InstructionFlags)arguments[i2], (EncodingFlags)instructions[i2], r);
				}
				break;
			case ajb.Vex:
				g = new cqv((InstructionFlags)arguments[i2], (EncodingFlags)instructions[i2], r);
				break;
			case ajb.Evex:
				g = new InstructionEncoder2((InstructionFlags)arguments[i2], (EncodingFlags)instructions[i2], r);
				break;
			case ajb.Xop:
				g = new ctd((InstructionFlags)arguments[i2], (EncodingFlags)instructions[i2], r);
				break;
			case ajb.D3now:
				g = new xj((EncodingFlags)instructions[i2], r);
				break;
			default:
				throw new InvalidOperationException();
			}
			finalInstructions[i2] = g;
		}
		if (i2 != finalInstructions.Length)
		{
			throw new InvalidOperationException();
		}
		Instructions = finalInstructions;
	}
}
