/*
 * Stand-in for the signed-in user's session, which the program's sign-in service fills. No sign-in
 * runs here, so the session is that of a user who is not signed in: no id, no token, no credits,
 * no e-mail address, no membership.
 */
internal sealed class AppSession
{
    public int Id { get; }

    public int Credits { get; }

    public string Email { get; } = string.Empty;

    public string GetToken() => string.Empty;

    public bool IsEntitled() => false;

    public bool IsPremiumActive() => false;
}
