/*
 * Concrete item view model. It adds nothing of its own and only passes the event aggregator to
 * JewelsPopItemViewModelBase.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public class JewelsPopItemViewModel : JewelsPopItemViewModelBase
    {
        public JewelsPopItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
