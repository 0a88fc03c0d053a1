/*
 * Defines the reactive bases for a leaderboard: a root view model holding a collection of item
 * view models, and an item view model with a boolean Active property and a parameterless Update
 * signal. Bind creates each reactive member, so the wrapping properties are null until it has run.
 * Read and Write then move the state through an ISerializerStream, and the item collection travels
 * only on deep serialization. FillCommands and FillProperties report these members to the
 * framework.
 */
#pragma warning disable CS1591
#pragma warning disable CS0067
#pragma warning disable CS0108
namespace MatchThree
{
    using System;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using UniRx;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    #region ViewModels
    #region LeaderBoardRootViewModel

    public partial class LeaderBoardRootViewModelBase : uFrame.MVVM.ViewModel
    {
        private uFrame.MVVM.ModelCollection<LeaderBoardItemViewModel> _Items;

        public LeaderBoardRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.ModelCollection<LeaderBoardItemViewModel> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // A new collection replaces whatever was assigned to Items before Bind; its name
            // "Items" is the same key that Read and Write use.
            _Items = new uFrame.MVVM.ModelCollection<LeaderBoardItemViewModel>(this, "Items");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // On a shallow stream the collection is left as it was; on a deep one it is cleared
            // first, so the deserialized items replace the current ones rather than being
            // appended.
            if (stream.DeepSerialize)
            {
                this.Items.Clear();
                this.Items.AddRange(stream.DeserializeObjectArray<LeaderBoardItemViewModel>("Items"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("Items", this.Items);
            }
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registers the collection in the framework's property list; the root registers no
            // commands of its own.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Items, true, true, false, false));
        }
    }
    #endregion
    #region LeaderBoardItemViewModel

    public partial class LeaderBoardItemViewModelBase : uFrame.MVVM.ViewModel
    {
        private uFrame.MVVM.P<bool> _ActiveProperty;
        private uFrame.MVVM.Signal<UpdateCommand> _Update;

        public LeaderBoardItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<bool> ActiveProperty
        {
            get
            {
                return _ActiveProperty;
            }
            set
            {
                _ActiveProperty = value;
            }
        }

        /// <summary>
        /// Active forwards to ActiveProperty.Value, so reading or writing it before Bind throws
        /// NullReferenceException.
        /// </summary>
        public virtual bool Active
        {
            get
            {
                return ActiveProperty.Value;
            }
            set
            {
                ActiveProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UpdateCommand> Update
        {
            get
            {
                return _Update;
            }
            set
            {
                _Update = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            this.Update = new uFrame.MVVM.Signal<UpdateCommand>(this);
            _ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
        }

        public virtual void ExecuteUpdate()
        {
            // Pushes a new UpdateCommand through the Update signal to whatever subscribes to it.
            this.Update.OnNext(new UpdateCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The key "Active" must match the one Write uses, or the value will not round-trip.
            this.Active = stream.DeserializeBool("Active");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Update is listed with a void parameter type because it carries no argument.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Update", Update) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
        }
    }
    #endregion
    #endregion
}
