using UnityEngine;
using System.Collections;


namespace MatchThree 
{
    public static class MiscExtensions
    {
        /// <summary>
        /// Activates the panel, slides it in, then out, then deactivates it, polling every 0.05
        /// seconds while it animates.
        /// </summary>
        public static IEnumerator IEDoAnim(this GAui gAui)
        {
            gAui.gameObject.SetActive(true);
            gAui.Reset();
            gAui.MoveIn();
            while (gAui.IsAnimating())
                yield return new WaitForSeconds(0.05f);
            gAui.MoveOut();
            while (gAui.IsAnimating())
                yield return new WaitForSeconds(0.05f);
            gAui.gameObject.SetActive(false);
            yield return null;
        }
    }
}
