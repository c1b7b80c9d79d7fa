using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Xml;

internal static class XmlFileNameExporter
{
    public static readonly List<Guid> DeviceGuids = new List<Guid>()
    {
        new Guid(StringTable2.Get(-1980126006)),
        new Guid(StringTable2.Get(-1980126006)),
        new Guid(StringTable2.Get(-1980126006)),
        new Guid(StringTable2.Get(-1980126006)),
        new Guid(StringTable2.Get(-1980126006)),
        new Guid(StringTable2.Get(-1980126006)),
        new Guid(StringTable2.Get(-1980125955)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126133)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126133)),
        new Guid(StringTable2.Get(-1980126082)),
        new Guid(StringTable2.Get(-1980126082)),
        new Guid(StringTable2.Get(-1980126048)),
        new Guid(StringTable2.Get(-1980126048))
    };

    public static void CopyFileNamesToClipboard()
    {
        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.Load(StringTable2.Get(-1980126175));
        XmlNodeList nodes = document.SelectNodes(StringTable2.Get(-1980125221));
        StringBuilder builder = new StringBuilder();
        foreach (XmlNode node in nodes)
        {
            builder.AppendLine(StringTable2.Get(-1980125198) + Path.GetFileNameWithoutExtension(node.Attributes[1].Value) + StringTable2.Get(-1980125309));
        }
        Clipboard.SetText(builder.ToString());
    }
}
