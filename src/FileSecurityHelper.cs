/*
 * Adds an allow rule granting full control over one file to a fixed security identifier, by
 * reading the file's access control, extending it and writing it back.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

internal static class FileSecurityHelper {
    public static void GrantFullControl(string path) {
        FileInfo file = new(path);
        var security = file.GetAccessControl();
        security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(StringTable2.net(-1980200526)), FileSystemRights.FullControl, AccessControlType.Allow));
        file.SetAccessControl(security);
    }
}
