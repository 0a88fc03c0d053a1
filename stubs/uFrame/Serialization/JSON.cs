// Replacement for uFrame, written from this game's calls: JSON nodes parsed and written through Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace uFrame.Serialization
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            return new JSONNode(JToken.Parse(json));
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
        public JSONClass() : base(new JObject())
        {
        }
    }
}
