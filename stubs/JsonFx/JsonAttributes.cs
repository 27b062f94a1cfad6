// Stand-in for JsonFx.Json 1.x's binding attributes: [JsonOptIn] on a class makes JsonReader bind only its [JsonMember] members.
using System;

namespace JsonFx.Json
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false)]
	public sealed class JsonOptInAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class JsonMemberAttribute : Attribute
	{
	}
}
