using System;
using System.Windows;
using System.Windows.Media.Effects;


internal sealed class ColorEmitter : EmitterBase
{

    private readonly OpCode blurRadius;

    private readonly OpCode depthScale;

    private readonly OpCode focalPlaneZ;

    public ColorEmitter(OpCode blurRadius, OpCode depthScale, OpCode focalPlaneZ)
    {
        this.blurRadius = blurRadius;
        this.depthScale = depthScale;
        this.focalPlaneZ = focalPlaneZ;
    }

    public override void Emit(EmitContext2 self, ref CodeWriter encoder)
    {
        ref EmitContext2.EmitState k = ref self.state;
        if (k.operandSize == OperandKind.Size32)
        {
            encoder.SetCode(depthScale);
            encoder.SetOp0Register((Register2)(k.reg + k.extraRegisterBase + 37u));
        }
        else if (k.operandSize == OperandKind.Size64)
        {
            encoder.SetCode(focalPlaneZ);
            encoder.SetOp0Register((Register2)(k.reg + k.extraRegisterBase + 53u));
        }
        else
        {
            encoder.SetCode(blurRadius);
            encoder.SetOp0Register((Register2)(k.reg + k.extraRegisterBase + 21u));
        }
        if (k.mod == 3u)
        {
            uint num = k.rm + k.extraBaseRegisterBase;
            if (k.operandSize == OperandKind.Size32)
            {
                encoder.SetOp1Register((Register2)(num + 37u));
            }
            else if (k.operandSize == OperandKind.Size64)
            {
                encoder.SetOp1Register((Register2)(num + 53u));
            }
            else
            {
                encoder.SetOp1Register((Register2)(num + 21u));
            }
        }
        else
        {
            encoder.SetOp1Kind(Opcode.Memory);
            self.ReadOpMem(ref encoder);
        }
    }
}
