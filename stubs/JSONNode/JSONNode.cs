// Stand-in for the JSON reader that the kit's files use, which no registry serves: a small
// replacement that hands on to System.Text.Json. It is compiled into the game's assembly.
using System.Text.Json;

public class JSONNode
{
    private readonly JsonElement element;

    private JSONNode(JsonElement element)
    {
        this.element = element;
    }

    public static JSONNode Parse(string json)
    {
        using (JsonDocument document = JsonDocument.Parse(json))
        {
            return new JSONNode(document.RootElement.Clone());
        }
    }

    /// <summary>
    /// The member of this object with that name, or null.
    /// </summary>
    public JSONNode this[string key]
    {
        get
        {
            JsonElement member;
            return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out member) ? new JSONNode(member) : null;
        }
    }

    /// <summary>
    /// A string reads as its text, any other value as its JSON.
    /// </summary>
    public static implicit operator string(JSONNode node)
    {
        if (node == null)
        {
            return null;
        }
        return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
    }
}
