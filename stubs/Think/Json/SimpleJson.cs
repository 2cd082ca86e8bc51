// Replacement for the maker's Think.Json, which cannot be had: the attributes and the two
// SimpleJson calls this library uses, with the JSON work handed on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Think.Json
{
	/// <summary>
	/// Marks a type whose JSON form holds only its [JsonMember] properties.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
	public sealed class JsonObjectAttribute : Attribute
	{
	}

	/// <summary>
	/// A property written to JSON, under Name when it is set.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class JsonMemberAttribute : Attribute
	{
		public string Name { get; set; }
	}

	/// <summary>
	/// A property never written to JSON.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class JsonIgnoreAttribute : Attribute
	{
	}

	public static class SimpleJson
	{
		internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings()
		{
			ContractResolver = new ThinkContractResolver()
		};

		public static string SerializeObject(object obj)
		{
			return JsonConvert.SerializeObject(obj, Settings);
		}

		public static T DeserializeObject<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, Settings);
		}

		public static object DeserializeObject(string json, Type type)
		{
			return JsonConvert.DeserializeObject(json, type, Settings);
		}

		/// <summary>
		/// Applies the Think.Json attributes in place of Newtonsoft's own and of DataContract's.
		/// </summary>
		private sealed class ThinkContractResolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				bool jsonObject = objectType.GetCustomAttribute<JsonObjectAttribute>(true) != null;

				return objectType
					.GetProperties(BindingFlags.Public | BindingFlags.Instance)
					.Where(p => p.GetIndexParameters().Length == 0 && p.GetCustomAttribute<JsonIgnoreAttribute>(true) == null)
					.Where(p => !jsonObject || p.GetCustomAttribute<JsonMemberAttribute>(true) != null)
					.Cast<MemberInfo>()
					.ToList();
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty property = base.CreateProperty(member, MemberSerialization.OptOut);
				PropertyInfo info = (PropertyInfo)member;

				property.PropertyName = info.GetCustomAttribute<JsonMemberAttribute>(true)?.Name ?? info.Name;
				property.Ignored = false;
				property.Readable = info.GetMethod != null;
				property.Writable = info.SetMethod != null && info.SetMethod.IsPublic;
				return property;
			}
		}
	}
}
