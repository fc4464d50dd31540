/*
 * Converts between JSON text and Hashtable trees with System.Text.Json. ToHashtable parses the
 * text, and read walks the parsed elements recursively to build Hashtables, ArrayLists, strings,
 * longs, doubles, bools and nulls. toJson sends such a tree back out through the recursive write
 * into a Utf8JsonWriter, and the two directions share no state.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// JSON to and from Hashtable: objects become Hashtables, arrays ArrayLists, whole numbers longs,
/// other numbers doubles.
/// </summary>
public static class MiniJsonExtensions
{
    /// <summary>
    /// Null when the text is not a JSON object.
    /// </summary>
    public static Hashtable ToHashtable(this string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                // A valid root that is not an object, such as [1,2], reads as an ArrayList, and
                // the as cast turns it into null.
                return read(doc.RootElement) as Hashtable;
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static object read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable hash = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    // The indexer assigns rather than adds, so a key repeated in one object keeps
                    // its last value.
                    hash[p.Name] = read(p.Value);
                }
                return hash;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in e.EnumerateArray())
                {
                    list.Add(read(item));
                }
                return list;
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.Number:
                long l;
                // A number that fits in a long stays exact: 3 gives long 3, while 3.5, or
                // 9223372036854775808 (one past long.MaxValue), fails TryGetInt64 and comes back
                // as a double.
                return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }

    public static string toJson(this Hashtable hash)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            {
                // The inner using disposes and so flushes the writer before stream.ToArray runs;
                // reading the stream earlier would miss buffered output.
                write(writer, hash);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    private static void write(Utf8JsonWriter w, object v)
    {
        TypeCode code = v == null ? TypeCode.Empty : Type.GetTypeCode(v.GetType());
        if (code == TypeCode.Empty || code == TypeCode.DBNull)
        {
            w.WriteNullValue();
        }
        else if (code == TypeCode.Boolean)
        {
            w.WriteBooleanValue((bool)v);
        }
        else if (code >= TypeCode.SByte && code <= TypeCode.UInt64)
        {
            w.WriteNumberValue(Convert.ToInt64(v));
        }
        else if (code >= TypeCode.Single && code <= TypeCode.Decimal)
        {
            w.WriteNumberValue(Convert.ToDouble(v));
        }
        else if (v is IDictionary)
        {
            w.WriteStartObject();
            foreach (DictionaryEntry kv in (IDictionary)v)
            {
                w.WritePropertyName(kv.Key.ToString());
                write(w, kv.Value);
            }
            w.WriteEndObject();
        }
        else if (v is IEnumerable && !(v is string))
        {
            w.WriteStartArray();
            foreach (object item in (IEnumerable)v)
            {
                write(w, item);
            }
            w.WriteEndArray();
        }
        else
        {
            w.WriteStringValue(v.ToString());
        }
    }
}
