// Replacement for uFrame, written from this game's calls: JSON nodes parsed and written through Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace uFrame.Serialization
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            var token = JToken.Parse(json);
            return token is JObject obj ? new JSONClass(obj) : new JSONNode(token);
        }
    }

    public class JSONNode
    {
        private readonly JToken _token;

        internal JSONNode(JToken token)
        {
            _token = token;
        }

        public override string ToString()
        {
            return _token.ToString(Formatting.None);
        }
    }

    public class JSONClass : JSONNode
    {
        public JSONClass() : this(new JObject())
        {
        }

        internal JSONClass(JObject obj) : base(obj)
        {
        }
    }
}
