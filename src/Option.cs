/// <summary>
/// A plain settable record of one toggleable option, with no validation.
/// </summary>
public sealed class Option {
  public string Description { get; set; }

  public string Group { get; set; }

  public bool IsActive { get; set; }

  public bool HasTwoStates { get; set; }

  public string Guid { get; set; }
}
