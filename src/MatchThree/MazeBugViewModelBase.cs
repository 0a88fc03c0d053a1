/*
 * Backs the bug piece with two observable values, a grid Point and a Tweening flag, each held in a
 * P wrapper that Bind creates on the view model. The plain Point and Tweening accessors read and
 * write through those wrappers, so Bind must run before they are used. Serialization keeps only
 * Tweening, and FillProperties lists both wrappers for the framework.
 */
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;


namespace MatchThree {
    public class MazeBugViewModelBase : ViewModel {
        
        private P<Point> _PointProperty;
        
        private P<bool> _TweeningProperty;
        
        public MazeBugViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<Point> PointProperty {
            get {
                return _PointProperty;
            }
            set {
                _PointProperty = value;
            }
        }
        
        public virtual P<bool> TweeningProperty {
            get {
                return _TweeningProperty;
            }
            set {
                _TweeningProperty = value;
            }
        }
        
        public virtual Point Point {
            get {
                return this.PointProperty.Value;
            }
            set {
                this.PointProperty.Value = value;
            }
        }
        
        public virtual bool Tweening {
            get {
                return this.TweeningProperty.Value;
            }
            set {
                this.TweeningProperty.Value = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first so the base view model is set up before the wrappers are created,
        /// and each wrapper is named to match its accessor.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._PointProperty = new P<Point>(this, "Point");
            this._TweeningProperty = new P<bool>(this, "Tweening");
        }
        
        /// <summary>
        /// Only Tweening is restored, so Point keeps whatever value it already had; Write mirrors
        /// this by storing Tweening alone.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Tweening = stream.DeserializeBool("Tweening");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Tweening", this.Tweening);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Both entries pass false for every flag, as neither value is a view model or a
        /// collection.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_PointProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TweeningProperty, false, false, false, false));
        }
    }
}
