using System.Windows;
using System.Windows.Media.Effects;

internal sealed class FixedValueEmitter : InstructionEmitter
{

    private readonly OpCode radiusOrDiameter;

    private readonly Register2 offset;

    public FixedValueEmitter(OpCode radiusOrDiameter, Register2 offset)
    {
        this.radiusOrDiameter = radiusOrDiameter;
        this.offset = offset;
    }

    public override void Emit(EmitContext2 self, ref CodeWriter encoder)
    {
        encoder.SetCode(radiusOrDiameter);
        encoder.SetOp0Register(offset);
    }
}
