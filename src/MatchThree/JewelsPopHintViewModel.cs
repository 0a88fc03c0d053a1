/*
 * Concrete hint view model. It adds nothing to JewelsPopHintViewModelBase and only forwards the
 * event aggregator to it.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public class JewelsPopHintViewModel : JewelsPopHintViewModelBase
    {
        public JewelsPopHintViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
