/// <summary>
/// An operation whose Id is readstatic and whose Name is that Id's text.
/// </summary>
internal sealed class ReadStaticOpcode : OperationBase
{
    public override PluginRegistry.CommandId Id => PluginRegistry.CommandId.readstatic;

    public override string Name => Id.ToString();
}
