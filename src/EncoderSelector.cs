using System;

internal sealed class EncoderSelector : EmitterBase
{
    private readonly InstructionEmitter defaultEmitter;
    private readonly HandlerPair[] handlers;

    public EncoderSelector(InstructionEmitter defaultEmitter, InstructionEmitter alternateEmitter, AttributeFlags options)
    {
        if (defaultEmitter == null)
        {
            throw new ArgumentNullException(StringTable2.Get(-1980228462));
        }
        this.defaultEmitter = defaultEmitter;
        handlers = new HandlerPair[] { new HandlerPair(alternateEmitter, options) };
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        InstructionEmitter emitter = defaultEmitter;
        AttributeFlags options = context.Options;
        foreach (HandlerPair pair in handlers)
        {
            if ((options & pair.Policy) != 0)
            {
                emitter = pair.Handler;
                break;
            }
        }
        emitter.Emit(context, ref writer);
    }
}
