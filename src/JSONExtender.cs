using System.Collections;
using Newtonsoft.Json;

/// <summary>
/// Writes request arguments as JSON; other characters than ASCII are escaped, as the text is sent as ASCII.
/// </summary>
public static class JSONExtender
{
    public static string ToJSON(Hashtable table, bool pretty)
    {
        JsonSerializerSettings settings = new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii };
        return JsonConvert.SerializeObject(table, pretty ? Formatting.Indented : Formatting.None, settings);
    }
}
