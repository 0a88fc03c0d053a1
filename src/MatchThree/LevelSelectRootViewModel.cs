/*
 * Adds page lookups to the level select view model. It treats all pages' level slots as one
 * zero-based list in page order, and grows that list by one new active page when asked for the
 * slot just past the end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MatchThree;
using uFrame.Kernel;
using uFrame.IOC;

namespace MatchThree
{
    public class LevelSelectRootViewModel : LevelSelectRootViewModelBase
    {
        public LevelSelectRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        [Inject] public PageController PageController;

        [Inject] public LevelSlotController LevelSlotController;

        public List<PageViewModel> ActivePages()
        {
            // Returns a new list, so later changes to Pages do not affect the result.
            return Pages.ToList().Where(page => page.Active).ToList();
        }

        /// <summary>
        /// Example: pages holding 3 and 2 slots map index 4 to the second page's second slot and
        /// index 5 to a new page's first slot. Index 6, or any negative index, logs and returns
        /// null.
        /// </summary>
        public LevelSlotViewModel GetLevelSlot(int levelIndex)
        {
            int count = 0;
            foreach (var page in Pages)
            {
                foreach (var slot in page.LevelSlots)
                {
                    if (levelIndex == count)
                    {
                        return slot;
                    }
                    count++;
                }
            }
            
            if (levelIndex == count)
            {
                var newPage = PageController.CreatePage();
                newPage.Active = true;
                Pages.Add(newPage);
                // Relies on PageController.CreatePage returning a page that already holds at least
                // one slot.
                return newPage.LevelSlots[0];
            }
            Debug.Log("Out of array");
            return null;
        }

    }
}
