// Stand-in for JsonFx.Json 1.x's JsonReader: Deserialize<T>(string) handed on to Newtonsoft.Json with JsonFx's binding rules.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace JsonFx.Json
{
	public class JsonReader
	{
		private static readonly JsonSerializer serializer = CreateSerializer();

		/// <summary>
		/// Reads the first JSON value of the text into a T. Keys bind to public fields and settable
		/// properties of exactly the same name; other keys are ignored, and text after the value
		/// (spaces, NUL padding) is not read. Empty text gives default(T).
		/// </summary>
		public static T Deserialize<T>(string value)
		{
			if (string.IsNullOrEmpty(value))
				return default(T);
			using (var text = new StringReader(value))
			using (var reader = new JsonTextReader(text))
			{
				reader.DateParseHandling = DateParseHandling.None;
				reader.FloatParseHandling = FloatParseHandling.Double;
				if (!reader.Read() || reader.TokenType == JsonToken.None)
					return default(T);
				return serializer.Deserialize<T>(reader);
			}
		}

		private static JsonSerializer CreateSerializer()
		{
			var settings = new JsonSerializerSettings
			{
				ContractResolver = new JsonFxContractResolver(),
				MissingMemberHandling = MissingMemberHandling.Ignore,
				DateParseHandling = DateParseHandling.None,
				FloatParseHandling = FloatParseHandling.Double,
				CheckAdditionalContent = false,
			};
			var result = JsonSerializer.Create(settings);
			result.Converters.Add(new ExactNameObjectConverter((JsonFxContractResolver)settings.ContractResolver));
			return result;
		}

		/// <summary>Members as JsonFx sees them: public fields and properties under their own names; on a
		/// [JsonOptIn] class only the [JsonMember] ones.</summary>
		private sealed class JsonFxContractResolver : DefaultContractResolver
		{
			protected override System.Collections.Generic.IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
			{
				var properties = base.CreateProperties(type, memberSerialization);
				if (type.IsDefined(typeof(JsonOptInAttribute), true))
				{
					for (int i = properties.Count - 1; i >= 0; i--)
					{
						IAttributeProvider attributes = properties[i].AttributeProvider;
						if (attributes == null || attributes.GetAttributes(typeof(JsonMemberAttribute), true).Count == 0)
							properties.RemoveAt(i);
					}
				}
				return properties;
			}
		}

		/// <summary>
		/// Fills plain objects key by key, matching member names exactly (Newtonsoft would also take a
		/// key that differs only in case). A null for a member that cannot hold null leaves the member
		/// as it is. Values are converted by the serializer, so lists and nested objects come back here.
		/// </summary>
		private sealed class ExactNameObjectConverter : JsonConverter
		{
			private readonly JsonFxContractResolver resolver;

			public ExactNameObjectConverter(JsonFxContractResolver resolver)
			{
				this.resolver = resolver;
			}

			public override bool CanWrite { get { return false; } }

			public override bool CanConvert(Type objectType)
			{
				if (objectType.IsPrimitive || objectType == typeof(string) || objectType.IsEnum)
					return false;
				var contract = resolver.ResolveContract(objectType) as JsonObjectContract;
				return contract != null && contract.DefaultCreator != null;
			}

			public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				if (reader.TokenType == JsonToken.Null)
					return null;
				var contract = (JsonObjectContract)resolver.ResolveContract(objectType);
				JObject json = JObject.Load(reader);
				object target = existingValue ?? contract.DefaultCreator();
				foreach (JProperty pair in json.Properties())
				{
					JsonProperty member = null;
					foreach (JsonProperty candidate in contract.Properties)
					{
						if (string.Equals(candidate.PropertyName, pair.Name, StringComparison.Ordinal))
						{
							member = candidate;
							break;
						}
					}
					if (member == null || !member.Writable || member.Ignored || member.ValueProvider == null)
						continue;
					Type memberType = member.PropertyType;
					if (pair.Value.Type == JTokenType.Null)
					{
						if (memberType.IsValueType && Nullable.GetUnderlyingType(memberType) == null)
							continue;
						member.ValueProvider.SetValue(target, null);
						continue;
					}
					using (var memberReader = pair.Value.CreateReader())
					{
						memberReader.Read();
						member.ValueProvider.SetValue(target, serializer.Deserialize(memberReader, memberType));
					}
				}
				return target;
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}
		}
	}
}
