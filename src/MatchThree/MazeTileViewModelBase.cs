/*
 * Describes one maze tile as three observable values, Active, a grid Point and a PointDirection
 * Mask, plus a parameterless MazeTileTest signal. Bind creates the wrappers and the signal, and
 * the plain accessors read and write through them, so Bind must run before they are used. Active
 * is the flag the board's GetATile checks when choosing a tile to reuse. Only Active is
 * serialized; Point and Mask are not stored.
 */
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;


namespace MatchThree {
    public class MazeTileViewModelBase : ViewModel {
        
        private P<bool> _ActiveProperty;
        
        private P<Point> _PointProperty;
        
        private P<PointDirection> _MaskProperty;
        
        /// <summary>
        /// Carries MazeTileTestCommand instances, which take no argument.
        /// </summary>
        private Signal<MazeTileTestCommand> _MazeTileTest;
        
        public MazeTileViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<bool> ActiveProperty {
            get {
                return _ActiveProperty;
            }
            set {
                _ActiveProperty = value;
            }
        }
        
        public virtual P<Point> PointProperty {
            get {
                return _PointProperty;
            }
            set {
                _PointProperty = value;
            }
        }
        
        public virtual P<PointDirection> MaskProperty {
            get {
                return _MaskProperty;
            }
            set {
                _MaskProperty = value;
            }
        }
        
        public virtual bool Active {
            get {
                return this.ActiveProperty.Value;
            }
            set {
                this.ActiveProperty.Value = value;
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
        
        public virtual PointDirection Mask {
            get {
                return this.MaskProperty.Value;
            }
            set {
                this.MaskProperty.Value = value;
            }
        }
        
        public virtual Signal<MazeTileTestCommand> MazeTileTest {
            get {
                return _MazeTileTest;
            }
            set {
                _MazeTileTest = value;
            }
        }
        
        /// <summary>
        /// The signal is created first, then the three property wrappers, each named to match its
        /// accessor.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.MazeTileTest = new Signal<MazeTileTestCommand>(this);
            this._ActiveProperty = new P<bool>(this, "Active");
            this._PointProperty = new P<Point>(this, "Point");
            this._MaskProperty = new P<PointDirection>(this, "Mask");
        }
        
        /// <summary>
        /// Each call pushes a new, empty command through the signal.
        /// </summary>
        public virtual void ExecuteMazeTileTest() {
            this.MazeTileTest.OnNext(new MazeTileTestCommand());
        }
        
        /// <summary>
        /// Only Active is restored, so a deserialized tile keeps its existing Point and Mask; Write
        /// stores the same single field.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Active = stream.DeserializeBool("Active");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
        }
        
        /// <summary>
        /// ParameterType is void because ExecuteMazeTileTest takes no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("MazeTileTest", this.MazeTileTest) {
                ParameterType = typeof(void)
            });
        }
        
        /// <summary>
        /// All three are plain values rather than view models or collections, so every flag is
        /// false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PointProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MaskProperty, false, false, false, false));
        }
    }
}
