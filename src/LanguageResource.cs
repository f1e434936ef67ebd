/*
 * Parses an XML document from a byte array. It reads one attribute of one selected element as the
 * primary value, which is null if either is missing, and collects the text of each selected entry
 * element into a list. Named property elements are stored as name/text pairs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;

public sealed class LanguageResource
{
  private readonly string primaryValue;
  private readonly List<string> entries;
  private readonly IDictionary<string, string> properties;

  public LanguageResource(byte[] data)
  {
    this.properties = new ConcurrentDictionary<string, string>();
    this.entries = new List<string>();
    XDocument xdocument;
    using (MemoryStream memoryStream = new MemoryStream(data))
    {
      xdocument = XDocument.Load(memoryStream);
    }
    this.primaryValue = xdocument.XPathSelectElement(StringTable.GetString(1344282989))?.Attribute(StringTable.GetString(1344283005))?.Value;
    IEnumerable<XElement> entryElements = xdocument.XPathSelectElements(StringTable.GetString(1344282998));
    foreach (XElement xelement in entryElements)
      this.GetEntries().Add(xelement.Value);
    IEnumerable<XElement> propertyElements = xdocument.XPathSelectElements(StringTable.GetString(1344282915));
    foreach (XElement xelement in propertyElements)
    {
      string name = xelement.Attribute(StringTable.GetString(1344282906))?.Value;
      string text = xelement.Value;
      // The ConcurrentDictionary Add throws on a repeated name and on a missing name attribute,
      // whose value is null.
      this.GetProperties().Add(new KeyValuePair<string, string>(name, text));
    }
  }

  public string GetPrimaryValue()
  {
    return this.primaryValue;
  }

  public List<string> GetEntries()
  {
    return this.entries;
  }

  public IDictionary<string, string> GetProperties()
  {
    return this.properties;
  }
}
