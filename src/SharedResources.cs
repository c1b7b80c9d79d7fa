/// <summary>
/// Exposes one static result value, built once from the Error1167 error code.
/// </summary>
public sealed class SharedResources
{
    public static readonly HResult Resource = ResultFactory.FromHResult(ErrorCode.Error1167);
}
