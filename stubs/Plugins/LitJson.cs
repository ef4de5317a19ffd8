// Stand-in for the LitJson plug-in, written from what the game's scripts use (Offers.cs reads the offers
// file): JsonMapper.ToObject(string) and JsonData's this[string], this[int], Count and ToString(), which
// gives a scalar's value as text ("True"/"False" for booleans). It hands the parsing on to Newtonsoft.Json.
// As LitJson: a missing key throws KeyNotFoundException, and a JSON null is a null JsonData.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson {
	public class JsonData {
		readonly JToken token;

		internal JsonData(JToken token) {
			this.token = token;
		}

		internal static JsonData Wrap(JToken token) {
			return token == null || token.Type == JTokenType.Null ? null : new JsonData(token);
		}

		public JsonData this[string prop_name] {
			get {
				JObject o = token as JObject;
				if (o == null) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
				JToken value;
				if (!o.TryGetValue(prop_name, out value)) throw new KeyNotFoundException("The given key '" + prop_name + "' was not present in the dictionary.");
				return Wrap(value);
			}
		}

		public JsonData this[int index] {
			get {
				JArray a = token as JArray;
				if (a == null) throw new InvalidOperationException("Instance of JsonData is not a list");
				return Wrap(a[index]);
			}
		}

		public int Count {
			get {
				if (token is JArray) return ((JArray)token).Count;
				if (token is JObject) return ((JObject)token).Count;
				throw new InvalidOperationException("Instance of JsonData is not a collection");
			}
		}

		public override string ToString() {
			if (token is JObject) return "JsonData object";
			if (token is JArray) return "JsonData array";
			return Convert.ToString(((JValue)token).Value);
		}
	}

	public class JsonMapper {
		/// Strings stay strings (no reading of dates), as LitJson keeps them.
		public static JsonData ToObject(string json) {
			using (JsonTextReader reader = new JsonTextReader(new StringReader(json))) {
				reader.DateParseHandling = DateParseHandling.None;
				return JsonData.Wrap(JToken.ReadFrom(reader));
			}
		}
	}
}
