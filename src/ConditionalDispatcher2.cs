/*
 * Sends each node to one of two required emitters according to the current state mode, and passes
 * the same writer to either by reference.
 */
using System;

internal sealed class ConditionalDispatcher2 : EmitterBase
{
    private readonly InstructionEmitter _visitor0;
    private readonly InstructionEmitter _visitor1;

    public ConditionalDispatcher2(InstructionEmitter visitor0, InstructionEmitter visitor1)
    {
        _visitor0 = visitor0 ?? throw new ArgumentNullException(nameof(visitor0));
        _visitor1 = visitor1 ?? throw new ArgumentNullException(nameof(visitor1));
    }

    public override void Render(EmitContext2 node, ref CodeWriter builder)
    {
        // Only mode 3 goes to the first emitter; every other value goes to the second.
        if (node.State.Mode == 3u)
        {
            _visitor0.Emit(node, ref builder);
        }
        else
        {
            _visitor1.Emit(node, ref builder);
        }
    }
}
