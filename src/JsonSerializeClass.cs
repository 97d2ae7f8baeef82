/*
 * Wraps Newtonsoft.Json for single-line serialization and for deep copies made by a
 * serialize-then-deserialize round trip.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
namespace Common
{
    public static class JsonSerializeClass
    {
        public static string JsonSerialize(object source)
        {
            List<JsonConverter> converters = new()
            {
                new IsoDateTimeConverter()
            };
            string result = JsonConvert.SerializeObject(source, Formatting.Indented, new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Converters = converters
            });
            // The text was produced indented, with ISO 8601 dates and with looping references
            // skipped. Removing the line breaks leaves one line that still holds the indentation
            // spaces.
            result = result.Replace(Environment.NewLine, "");
            return result;
        }

        public static class DeepCopy
        {
            /// <summary>
            /// Only what Json.NET serializes survives the copy: members it skips come back at their
            /// defaults, and references that would loop are dropped.
            /// </summary>
            public static T Clone<T>(T source)
            {
                return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source,
                    Formatting.Indented,
                    new JsonSerializerSettings()
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    }).Replace(Environment.NewLine, ""));
            }
        }
    }
}
