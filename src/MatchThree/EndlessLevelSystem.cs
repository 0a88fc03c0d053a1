/*
 * A level system whose navigation does nothing. Init only logs when no category groups were passed
 * in, and level changes are ignored. Both forms of SetCurrentLevel report false, so no current
 * level is set through them.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Serialization;
    using uFrame.Kernel;

    public class EndlessLevelSystem :LevelSystemBase
    {
        public EndlessLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }


        public override void Init()
        {
            // A null list is only logged here and not rejected, so the object stays usable.
            if (this.CategoryGroups == null)
            {
                Debug.Log("Missing CategoryGroup");
            }
        }

        public override void OnCurrentLevelChanged(uFrameLevel uFrameLevel)
        {

        }

        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            return false;
        }

        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            return false;
        }
    }
}
