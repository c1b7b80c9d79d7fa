/*
 * The addresses of the program's web site. Their values are not in the source: each is a
 * placeholder on the reserved .invalid domain, so no real site is reached.
 */
internal static class ApiRoutes
{
    public const string auroraForum_BaseUrl = "https://forum.invalid";

    public const string auroraApi_Domain = "api.invalid";
}
