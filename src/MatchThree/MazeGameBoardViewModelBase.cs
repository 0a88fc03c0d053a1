/*
 * Holds the maze board's observable state: the bug, the board's RectTransform, the tile collection
 * and a collection of move directions, plus an MG_Move signal. Bind creates all of them, so the
 * accessors depend on it having run. ExecuteMG_Move raises a move by wrapping a PointDirection in
 * an MG_MoveCommand and pushing it through the signal. Deep serialization carries the bug and the
 * tiles, while BoardRect and Moves are never written.
 */
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;


namespace MatchThree {
    public class MazeGameBoardViewModelBase : GameBoardBaseViewModel {
        
        private P<MazeBugViewModel> _BugProperty;
        
        private P<RectTransform> _BoardRectProperty;
        
        private ModelCollection<MazeTileViewModel> _Tiles;
        
        private ModelCollection<PointDirection> _Moves;
        
        private Signal<MG_MoveCommand> _MG_Move;
        
        public MazeGameBoardViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<MazeBugViewModel> BugProperty {
            get {
                return _BugProperty;
            }
            set {
                _BugProperty = value;
            }
        }
        
        public virtual P<RectTransform> BoardRectProperty {
            get {
                return _BoardRectProperty;
            }
            set {
                _BoardRectProperty = value;
            }
        }
        
        public virtual MazeBugViewModel Bug {
            get {
                return this.BugProperty.Value;
            }
            set {
                this.BugProperty.Value = value;
            }
        }
        
        public virtual RectTransform BoardRect {
            get {
                return this.BoardRectProperty.Value;
            }
            set {
                this.BoardRectProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<MazeTileViewModel> Tiles {
            get {
                return _Tiles;
            }
            set {
                _Tiles = value;
            }
        }
        
        public virtual ModelCollection<PointDirection> Moves {
            get {
                return _Moves;
            }
            set {
                _Moves = value;
            }
        }
        
        public virtual Signal<MG_MoveCommand> MG_Move {
            get {
                return _MG_Move;
            }
            set {
                _MG_Move = value;
            }
        }
        
        /// <summary>
        /// The signal is created alongside the property wrappers. Every accessor below dereferences
        /// these fields, so Bind must run before Bug, Tiles or the others are read.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.MG_Move = new Signal<MG_MoveCommand>(this);
            this._BugProperty = new P<MazeBugViewModel>(this, "Bug");
            this._BoardRectProperty = new P<RectTransform>(this, "BoardRect");
            this._Tiles = new ModelCollection<MazeTileViewModel>(this, "Tiles");
            this._Moves = new ModelCollection<PointDirection>(this, "Moves");
        }
        
        /// <summary>
        /// Each call builds a fresh command whose Argument is the given direction, so subscribers
        /// to MG_Move receive one command per call.
        /// </summary>
        public virtual void ExecuteMG_Move(PointDirection argument) {
            this.MG_Move.OnNext(new MG_MoveCommand() {
                Argument = argument
            });
        }
        
        /// <summary>
        /// Both members are read only from a deep stream; on a shallow one the current Bug and
        /// Tiles stay as they are. Tiles is cleared before the stored array is added, so the loaded
        /// tiles replace the existing ones instead of being appended after them.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                this.Bug = stream.DeserializeObject<MazeBugViewModel>("Bug");
            }
            if (stream.DeepSerialize) {
                this.Tiles.Clear();
                this.Tiles.AddRange(stream.DeserializeObjectArray<MazeTileViewModel>("Tiles"));
            }
        }
        
        /// <summary>
        /// Writes mirror Read: Bug and Tiles go out only when the stream is deep, and BoardRect and
        /// Moves are not stored at all.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeObject("Bug", this.Bug);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<MazeTileViewModel>("Tiles", this.Tiles);
            }
        }
        
        /// <summary>
        /// The command entry records PointDirection as its parameter type, matching the argument of
        /// ExecuteMG_Move.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("MG_Move", this.MG_Move) {
                ParameterType = typeof(PointDirection)
            });
        }
        
        /// <summary>
        /// The flags mark Bug and Tiles as holding view models and Tiles and Moves as collections;
        /// BoardRect carries none.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_BugProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BoardRectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Tiles, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Moves, false, true, false, false));
        }
    }
}
