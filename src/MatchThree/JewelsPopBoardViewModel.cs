/*
 * Adds board queries on top of the generated base: the active items, whether any active item is
 * tweening, and a count for the current selection.
 */
using UnityEngine;
using System.Linq;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using System;
using System.Collections.Generic;

namespace MatchThree
{
    public class JewelsPopBoardViewModel : JewelsPopBoardViewModelBase
    {
        public JewelsPopBoardViewModel(IEventAggregator aggregator) : base(aggregator) { }

        /// <summary>
        /// Builds a new list on each access, so later changes to Items do not show up in a list
        /// already returned.
        /// </summary>
        public List<JewelsPopItemViewModel> ActiveItems {
            get { return Items.Where(x => x.Active).ToList(); }
        }

        public bool HaveItemTweening() {
            return Items.Count(x => x.Active && x.IsTweening) > 0;
        }

        /// <summary>
        /// Rebuilds the board by replaying Moves on the level descriptor, then counts what
        /// JewelsPopHelper.OilSpill returns from the current item's point. With no current item the
        /// result is 0.
        /// </summary>
        public int CountItemSelected() {
            if (CurrentItem != null) {
                return JewelsPopHelper.OilSpill(
                    (LevelDescriptor as JewelsPopLevel).GetBoardAtMoves(Moves.ToList()), CurrentItem.Point)
                    .Count;
            }

            return 0;
        }
    }
}
