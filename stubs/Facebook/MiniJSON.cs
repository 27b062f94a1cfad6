// Stand-in for the Facebook SDK's Facebook.MiniJSON.Json: Deserialize(string) into plain dictionaries, lists and values, read with Newtonsoft.Json's tokenizer.
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using Newtonsoft.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Reads the first JSON value of the text: an object gives Dictionary&lt;string, object&gt;, an
		/// array List&lt;object&gt;, a string string, an integer long, a number with a fraction or an
		/// exponent double, true/false bool and null null. Text after that value is ignored. Null or
		/// text that is not JSON gives null.
		/// </summary>
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				using (var text = new StringReader(json))
				using (var reader = new JsonTextReader(text))
				{
					reader.DateParseHandling = DateParseHandling.None;
					reader.FloatParseHandling = FloatParseHandling.Double;
					if (!reader.Read())
						return null;
					return ReadValue(reader);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object ReadValue(JsonTextReader reader)
		{
			switch (reader.TokenType)
			{
				case JsonToken.StartObject:
				{
					var result = new Dictionary<string, object>();
					while (reader.Read() && reader.TokenType != JsonToken.EndObject)
					{
						if (reader.TokenType == JsonToken.Comment)
							continue;
						var key = (string)reader.Value;
						ReadNext(reader);
						result[key] = ReadValue(reader);
					}
					return result;
				}
				case JsonToken.StartArray:
				{
					var result = new List<object>();
					while (reader.Read() && reader.TokenType != JsonToken.EndArray)
					{
						if (reader.TokenType == JsonToken.Comment)
							continue;
						result.Add(ReadValue(reader));
					}
					return result;
				}
				case JsonToken.Integer:
					if (reader.Value is BigInteger)
						return (double)(BigInteger)reader.Value;
					return System.Convert.ToInt64(reader.Value);
				case JsonToken.Float:
					return System.Convert.ToDouble(reader.Value);
				case JsonToken.String:
					return (string)reader.Value;
				case JsonToken.Boolean:
					return (bool)reader.Value;
				case JsonToken.Comment:
					ReadNext(reader);
					return ReadValue(reader);
				default:
					return null;
			}
		}

		private static void ReadNext(JsonTextReader reader)
		{
			do
			{
				if (!reader.Read())
					throw new JsonReaderException("Unexpected end of JSON text.");
			}
			while (reader.TokenType == JsonToken.Comment);
		}
	}
}
