using System;
using System.Windows;
using System.Windows.Media.Effects;


internal sealed class LinePlacement : EmitterBase
{

    private readonly Register2 offset;

    private readonly Register2 _diameter_xoffset;

    private readonly Register2 _diameter_yoffset;

    private readonly OpCode radiusOrDiameter;

    private readonly OpCode radiusOverDiameter;

    public LinePlacement(Register2 offset, OpCode radiusOrDiameter, OpCode radiusOverDiameter)
    {
        this.offset = offset;
        _diameter_xoffset = offset;
        _diameter_yoffset = offset;
        this.radiusOrDiameter = radiusOrDiameter;
        this.radiusOverDiameter = radiusOverDiameter;
    }

    public LinePlacement(Register2 offset, OpCode radiusOrDiameter)
    {
        this.offset = offset;
        this._diameter_xoffset = offset;
        _diameter_yoffset = offset;
        this.radiusOrDiameter = radiusOrDiameter;
        radiusOverDiameter = radiusOrDiameter;
    }

    public LinePlacement(Register2 offset, Register2 diameter_xoffset, Register2 diameter_yoffset, OpCode radiusOrDiameter)
    {
        this.offset = offset;
        this._diameter_xoffset = diameter_xoffset;
        this._diameter_yoffset = diameter_yoffset;
        this.radiusOrDiameter = radiusOrDiameter;
        radiusOverDiameter = radiusOrDiameter;
    }

    public override void Emit(EmitContext2 self, ref CodeWriter encoder)
    {
        ref EmitContext2.EmitState k = ref self.state;
        encoder.SetOp0Register((Register2)(k.reg + k.extraRegisterBase + (uint)offset));
        encoder.SetOp1Register((Register2)(k.vvvv + (uint)_diameter_xoffset));
        if (k.mod == 3u)
        {
            encoder.SetCode(radiusOrDiameter);
            encoder.SetOp2Register((Register2)(k.rm + k.extraBaseRegisterBase + (uint)_diameter_yoffset));
        }
        else
        {
            encoder.SetCode(radiusOverDiameter);
            encoder.SetOp2Kind(Opcode.Memory);
            self.ReadOpMem(ref encoder);
        }
    }
}
