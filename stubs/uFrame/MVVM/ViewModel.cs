// Replacement for uFrame, written from this game's calls: the view model base, bound on construction.
using System;
using System.Collections.Generic;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public abstract class ViewModel
    {
        internal readonly List<IDisposable> Disposables = new List<IDisposable>();

        /// <summary>
        /// The aggregator is ignored in this stub, unlike uFrame, whose view model keeps it for
        /// publishing events.
        /// </summary>
        protected ViewModel(IEventAggregator aggregator)
        {
            Bind();
        }

        public virtual void Bind()
        {
        }

        public virtual void Read(ISerializerStream stream)
        {
        }

        public virtual void Write(ISerializerStream stream)
        {
        }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list)
        {
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
        {
        }
    }

    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    public interface ISignal
    {
    }

    public interface IObservableProperty
    {
    }

    internal interface IChangeSource
    {
        IDisposable SubscribeChanges(Action changed);
    }

    public class ViewModelCommandInfo
    {
        /// <summary>
        /// The name and signal are ignored in this stub, unlike uFrame, whose command info keeps
        /// them.
        /// </summary>
        public ViewModelCommandInfo(string name, ISignal signal)
        {
        }

        public Type ParameterType { get; set; }
    }

    public class ViewModelPropertyInfo
    {
        /// <summary>
        /// Every argument is ignored in this stub, unlike uFrame, whose property info keeps the
        /// property and its flags.
        /// </summary>
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed)
        {
        }
    }
}
