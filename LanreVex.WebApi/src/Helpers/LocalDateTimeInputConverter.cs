using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LanreVex.WebApi.Helpers;

/// <summary>
/// Normalizes nullable DateTime to local time in both directions, so clients exchange wall-clock
/// times without offsets.
/// </summary>
public class LocalDateTimeInputConverter: JsonConverter<DateTime?>
{
    public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Check if token is null
        if (reader.TokenType == JsonTokenType.Null)
        {
            return null;
        }
        
        // Read the incoming token as DateTime?
        DateTime? localDateTime = null;
        
        // Tokens other than strings and null are not read and come back as null.
        if (reader.TokenType == JsonTokenType.String)
        {
            var str = reader.GetString();
            
            // Check against being empty string - will check it without error
            if (string.IsNullOrWhiteSpace(str))
            {
                return null;
            }
            
            // Try direct parsing first for support of ISO 8601 format
            if (reader.TryGetDateTime(out DateTime parsedDt))
            {
                localDateTime = parsedDt;
            }
            else
            {
                // If direct parsing fails, try our existing logic as last resort before invalid
                if (!DateTime.TryParse(str, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var dt))
                {
                    // If unable to parse, return null - It will cause validation of type DateTime(?) to fail
                    return null;
                }

                //Assume this date time is already Local
                localDateTime = dt;
            }
        }
        
        if (!localDateTime.HasValue)
        {
            return null;
        }

        // If already Local, returns Local
        // If UTC, converts to Local Time and updates Kind to Local
        if (localDateTime.Value.Kind == DateTimeKind.Local)
        {
            return localDateTime;
        }        
        if (localDateTime.Value.Kind == DateTimeKind.Utc)
        {
            return localDateTime.Value.ToLocalTime();
        }        
        
        // Unspecified is relabelled Local without shifting the clock value.
        if (localDateTime.Value.Kind == DateTimeKind.Unspecified)
        {
            return DateTime.SpecifyKind(localDateTime.Value, DateTimeKind.Local);
        }

        // Fallback for any unexpected DateTimeKind - altho it should never go to this point.
        return localDateTime;
    }

    /// <summary>
    /// Writes local time to whole seconds with no offset. A UTC value of 14:05:09.750 in a UTC+2
    /// zone is written as T16:05:09.
    /// </summary>
    public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
    {
        if (!value.HasValue)
        {
            writer.WriteNullValue();
            return;
        }
        
        // Write out date without Timezone designator
        // Do not send JS ISO dates to client if not necessary!
        // Send in format that is current timezone Local Time!
        
        var localDateTime = value.Value.Kind switch
        {
            DateTimeKind.Local => value.Value,
            DateTimeKind.Utc => value.Value.ToLocalTime(), // Convert UTC to local for consistent output
            DateTimeKind.Unspecified => DateTime.SpecifyKind(value.Value, DateTimeKind.Local), // Assume Unspecified as Local
            _ => value.Value // fall back — hopefully should never happen
        };

        writer.WriteStringValue(localDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture));
    }
}
