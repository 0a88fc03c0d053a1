using Invert.Core;
using Invert.Data;
using Invert.Json;
using Invert.Json.LitJson;
using UniRx;
using Invert.Common;

namespace MatchThree
{
    /// <summary>
    /// Serializable, so Unity can store it with the saved game data.
    /// </summary>
    [System.Serializable]
    public class JewelsPopInsertPoint
    {
        public Point Point;
        public int Color;
        public bool AddColumn;
    }
}
