/*
 * Reads and writes TimeSpan as a JSON string in the invariant constant ("c") format, so 1 day
 * 2:03:04 becomes "1.02:03:04" and reads back unchanged.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LanreVex.WebApi.Helpers;

public class JsonTimeSpanConverter : JsonConverter<TimeSpan>
{
	public override TimeSpan Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		// A JSON null, or text not in that format, throws rather than giving a default.
		return TimeSpan.ParseExact(reader.GetString()!, "c", CultureInfo.InvariantCulture);
	}

	public override void Write(Utf8JsonWriter writer, TimeSpan value, JsonSerializerOptions options)
	{
		writer.WriteStringValue(value.ToString("c", CultureInfo.InvariantCulture));
	}
}
