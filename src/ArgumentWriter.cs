using System;
using System.Windows;
using System.Windows.Media.Effects;


internal sealed class ArgumentWriter : EmitterBase
{

    private readonly Register2 staticOffset;

    private readonly Register2 dynamicOffset;

    private readonly OpCode radiusOrDiameter;

    private readonly OperandSize shaderRegister;

    public ArgumentWriter(Register2 staticOffset, Register2 dynamicOffset, OpCode radiusOrDiameter, OperandSize shaderRegister)
    {
        this.staticOffset = staticOffset;
        this.dynamicOffset = dynamicOffset;
        this.radiusOrDiameter = radiusOrDiameter;
        this.shaderRegister = shaderRegister;
    }

    public override void Emit(EmitContext2 self, ref CodeWriter encoder)
    {
        ref EmitContext2.EmitState k = ref self.state;
        if (((((uint)k.flags & 0x10u) | k.aaa) & self.invalidCheckMask) != 0)
        {
            self.SetInvalidInstruction();
        }
        encoder.SetCode(radiusOrDiameter);
        if (k.mod == 3u)
        {
            encoder.SetOp0Register((Register2)(k.rm + k.extraBaseRegisterBaseEVEX + (uint)staticOffset));
        }
        else
        {
            encoder.SetOp0Kind(Opcode.Memory);
            if (((uint)k.flags & 0x20u & self.invalidCheckMask) != 0)
            {
                self.SetInvalidInstruction();
            }
            self.ReadOpMem(ref encoder, shaderRegister);
        }
        encoder.SetOp1Register((Register2)(k.reg + k.extraRegisterBase + k.extraRegisterBaseEVEX + (uint)dynamicOffset));
        encoder.SetOp2Kind(Opcode.Immediate8);
        encoder.SetImmediate8(self.ReadByte());
    }
}
