using System;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// A menu label showing the progress of one category of group 0.
    /// </summary>
    [Serializable]
    public class uFramePlayCategory
    {
        public Text TxtProgress;

        public int CategoryId;
    }
}
