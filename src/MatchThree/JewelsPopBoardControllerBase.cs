using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using DG.Tweening;


namespace MatchThree
{
    
    
    /// <summary>
    /// Generated from: HexaBlockTileView
    /// </summary>
    public class HexaBlockTileView : HexaBlockTileViewBase
    {
        
        public UnityEngine.UI.Image Img;
        
        public UnityEngine.Color[] Colors;
        
        public UnityEngine.Sprite[] Sprites;
        
        public UnityEngine.Sprite SpawnSlotSprite;
        
        private UnityEngine.RectTransform _thisRectTransform;
        
        private UnityEngine.RectTransform thisRectTransform
        {
            get
            {
                // The RectTransform is looked up on first use and then cached, which avoids a
                // GetComponent call on every point change.
                if ((_thisRectTransform == null))
                {
                    this._thisRectTransform = this.GetComponent<RectTransform>();
                }
                return this._thisRectTransform;
            }
        }
        
        private UnityEngine.Vector3 GetSpawnPos(int nCols, int nRows)
        {
            // Offset of the first cell's centre from the grid centre, so an nCols by nRows grid is
            // centred on the origin. Example: nCols 4, PointSize.x 100 gives x = -100 * (2 - 0.5)
            // = -150, the leftmost of the centres -150, -50, 50 and 150. With nRows 1 the y term
            // is 0.
            return new Vector3() { x = -Point.PointSize.x * ((((float)(nCols)) * 1f / 2f) - 0.5f), y = -Point.PointSize.y * ((((float)(nRows)) * 1f / 2f) - 0.5f) };
        }
        
        public override void Bind()
        {
            base.Bind();
            this.HexaBlockTile.View = this;

            // Clear sequence for an eaten tile. Active is set to false at once, so the tile counts
            // as inactive for the whole animation while it is still visible.
            HexaBlockTile.HB_Eat.Subscribe((i) =>
            {
                HexaBlockTile.Active = false;
                // Flash: alpha runs to 0.2 over 0.075 s and back, six yoyo loops, 0.45 s in all.
                // An even loop count ends at the starting alpha, so the grow and fade below start
                // from a fully visible tile.
                Img.DOFade(0.2f, 0.075f)
                .SetLoops(6, LoopType.Yoyo).OnComplete(() =>
                {
                    // Grow and fade run side by side over 0.2 s. Only the fade's completion is
                    // used to finish the clear.
                    Img.transform.DOScale(2f, 0.2f);
                    Img.DOFade(0f, 0.2f).OnComplete(() =>
                    {
                        // Display false deactivates the GameObject through the Display binding
                        // below. This happens only after the fade has ended, so the animation is
                        // never cut short.
                        HexaBlockTile.Display = false;
                        // Scale goes back to one so the tile does not keep the doubled size when
                        // it is shown again. Alpha stays at 0 here. A later Value above 0 sets the
                        // colour back to opaque white.
                        Img.transform.localScale = Vector3.one;
                    });
                });
            });

            // The tile's visibility is driven only by Display. Hiding it deactivates the whole
            // GameObject, so its tweens and bindings are hidden along with it.
            this.BindProperty(HexaBlockTile.DisplayProperty, ((bool display) => this.gameObject.SetActive(display)), true);
            this.BindProperty(HexaBlockTile.PointProperty, ((HexaPoint point) =>
            {
                // A null point leaves the tile's size and position as they were.
                if (point != null)
                {
                    // Every tile is sized to one cell, then centred on its hex position.
                    thisRectTransform.sizeDelta = Point.PointSize;
                    if (HexaBlockTile.Align == PointAlign.BottomLeft)
                    {
                        thisRectTransform.localPosition = point.GetPosHexa(PointAlign.Center);
                    }
                    else
                    {
                        thisRectTransform.localPosition = point.GetPosHexa(PointAlign.Center);
                    }
                }
            }), true);
            this.BindProperty(HexaBlockTile.ValueProperty, ((int value) =>
            {
                // Value above 0 picks a sprite by direct index, so Sprites must hold an entry for
                // the highest value in use. Index 0 is never read. The colour is reset to white
                // first, so a later Value change wipes any tint that Color applied.
                if (value > 0)
                {
                    Img.color = Color.white;
                    Img.sprite = Sprites[value];
                }
                else
                {
                    // -1 marks a spawn slot. It swaps only the sprite and leaves the colour as it
                    // was. A value of 0, or any other negative value, leaves the image untouched.
                    if (value == -1)
                    {
                        Img.sprite = SpawnSlotSprite;
                    }
                }
            }), true);

            // Color above 0 indexes Colors directly, so Colors needs an entry for the highest
            // colour in use. A colour of 0 or below keeps the current tint. Because the Value
            // binding writes white, the tint only holds if Color is applied after the last Value
            // change.
            this.BindProperty(HexaBlockTile.ColorProperty, ((int value) =>
            {
                if (value > 0)
                {
                    Img.color = Colors[value];
                }
            }), true);
        }
    }
    
    /// <summary>
    /// Generated from: HexaItemSlotView
    /// </summary>
    public class HexaItemSlotView : HexaItemSlotViewBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
            // Always bind UI transforms to the base transform
            this.HexaItemSlot.Transform = this.transform;
        }
    }
    
    /// <summary>
    /// Generated from: JP_UndoCommand
    /// </summary>
    public class JP_UndoCommand : uFrame.MVVM.ViewModelCommand
    {
    }
    
    /// <summary>
    /// Generated from: JP_ContinueCommand
    /// </summary>
    public class JP_ContinueCommand : uFrame.MVVM.ViewModelCommand
    {
        
        /// <summary>
        /// The save that JP_Continue resumes from. It reaches JP_Continue as its second argument,
        /// unchanged.
        /// </summary>
        private JewelsPopArcadeSave _Argument;

        public JewelsPopArcadeSave Argument
        {
            get
            {
                return this._Argument;
            }
            set
            {
                this._Argument = value;
            }
        }
    }
    
    /// <summary>
    /// Generated from: JP_ClickOnCommand
    /// </summary>
    public class JP_ClickOnCommand : uFrame.MVVM.ViewModelCommand
    {
        
        /// <summary>
        /// The board cell that was clicked. It is passed on to JP_ClickOn.
        /// </summary>
        private Point _Argument;

        public Point Argument
        {
            get
            {
                return this._Argument;
            }
            set
            {
                this._Argument = value;
            }
        }
    }
    
    /// <summary>
    /// Generated from: JP_DoUndoCommand
    /// </summary>
    public class JP_DoUndoCommand : uFrame.MVVM.ViewModelCommand
    {
    }
    
    /// <summary>
    /// Generated from: JP_UpdateBoardCommand
    /// </summary>
    public class JP_UpdateBoardCommand : uFrame.MVVM.ViewModelCommand
    {
    }
    
    /// <summary>
    /// Generated from: JP_ItemBurstCommand
    /// </summary>
    public class JP_ItemBurstCommand : uFrame.MVVM.ViewModelCommand
    {
        
        /// <summary>
        /// Integer argument passed on to JP_ItemBurst.
        /// </summary>
        private int _Argument;

        public int Argument
        {
            get
            {
                return this._Argument;
            }
            set
            {
                this._Argument = value;
            }
        }
    }
    
    /// <summary>
    /// Generated from: Controller
    /// </summary>
    public class JewelsPopRootControllerBase : GameRootBaseController
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopRootViewModelManager;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopRoot")]
        public uFrame.MVVM.IViewModelManager JewelsPopRootViewModelManager
        {
            get
            {
                return this._JewelsPopRootViewModelManager;
            }
            set
            {
                this._JewelsPopRootViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopRootViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopRootViewModel> JewelsPopRootViewModels
        {
            get
            {
                // Only entries of type JewelsPopRootViewModel are returned. Others in the manager
                // are skipped.
                return this.JewelsPopRootViewModelManager.OfType<JewelsPopRootViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if the controller is handed any other view model type.
            this.InitializeJewelsPopRoot(((JewelsPopRootViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopRootViewModel</returns>
        public virtual JewelsPopRootViewModel CreateJewelsPopRoot()
        {
            // Each created view model gets a fresh GUID string as its identifier, so two calls
            // never share one.
            var viewModel = ((JewelsPopRootViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopRootViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopRootViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopRootViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Command actions are wired before the view model is registered, so anything found through
        /// the manager already has its handlers set. Overrides that skip the base call leave
        /// JP_Undo and JP_Continue without an action.
        /// </summary>
        public virtual void InitializeJewelsPopRoot(JewelsPopRootViewModel viewModel)
        {
            viewModel.JP_Undo.Action = this.JP_UndoHandler;
            viewModel.JP_Continue.Action = this.JP_ContinueHandler;
            this.JewelsPopRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal mirrors the Add in InitializeJewelsPopRoot, which keeps the manager limited
            // to live view models.
            this.JewelsPopRootViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_Undo
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopRootViewModel</param>
        public virtual void JP_Undo(JewelsPopRootViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Generated from: Command-JP_Undo
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_UndoHandler(JP_UndoCommand command)
        {
            // Perform the command
            JP_Undo(command.Sender as JewelsPopRootViewModel);
        }
        
        /// <summary>
        /// Generated from: Command-JP_Continue
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_ContinueHandler(JP_ContinueCommand command)
        {
            // Perform the command
            JP_Continue(command.Sender as JewelsPopRootViewModel, command.Argument);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_Continue
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopRootViewModel</param>
        public virtual void JP_Continue(JewelsPopRootViewModel viewModel, JewelsPopArcadeSave arg)
        {
        }
    }
    
    /// <summary>
    /// Generated from: Controller
    /// </summary>
    public class JewelsPopBoardControllerBase : GameBoardBaseController
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopBoardViewModelManager;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopBoard")]
        public uFrame.MVVM.IViewModelManager JewelsPopBoardViewModelManager
        {
            get
            {
                return this._JewelsPopBoardViewModelManager;
            }
            set
            {
                this._JewelsPopBoardViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopBoardViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopBoardViewModel> JewelsPopBoardViewModels
        {
            get
            {
                return this.JewelsPopBoardViewModelManager.OfType<JewelsPopBoardViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for any view model that is not a JewelsPopBoardViewModel.
            this.InitializeJewelsPopBoard(((JewelsPopBoardViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopBoardViewModel</returns>
        public virtual JewelsPopBoardViewModel CreateJewelsPopBoard()
        {
            // A new GUID string is used as the identifier for every board that is created.
            var viewModel = ((JewelsPopBoardViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopBoardViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopBoardViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopBoardViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Wires all three board commands to their handlers, then registers the board. An override
        /// that skips the base call leaves the commands with no action.
        /// </summary>
        public virtual void InitializeJewelsPopBoard(JewelsPopBoardViewModel viewModel)
        {
            viewModel.JP_ClickOn.Action = this.JP_ClickOnHandler;
            viewModel.JP_DoUndo.Action = this.JP_DoUndoHandler;
            viewModel.JP_UpdateBoard.Action = this.JP_UpdateBoardHandler;
            this.JewelsPopBoardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Undoes the Add made in InitializeJewelsPopBoard.
            this.JewelsPopBoardViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_DoUndo
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopBoardViewModel</param>
        public virtual void JP_DoUndo(JewelsPopBoardViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_UpdateBoard
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopBoardViewModel</param>
        public virtual void JP_UpdateBoard(JewelsPopBoardViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Generated from: Command-JP_ClickOn
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_ClickOnHandler(JP_ClickOnCommand command)
        {
            // Perform the command
            JP_ClickOn(command.Sender as JewelsPopBoardViewModel, command.Argument);
        }
        
        /// <summary>
        /// Generated from: Command-JP_DoUndo
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_DoUndoHandler(JP_DoUndoCommand command)
        {
            // Perform the command
            JP_DoUndo(command.Sender as JewelsPopBoardViewModel);
        }
        
        /// <summary>
        /// Generated from: Command-JP_UpdateBoard
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_UpdateBoardHandler(JP_UpdateBoardCommand command)
        {
            // Perform the command
            JP_UpdateBoard(command.Sender as JewelsPopBoardViewModel);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_ClickOn
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopBoardViewModel</param>
        public virtual void JP_ClickOn(JewelsPopBoardViewModel viewModel, Point arg)
        {
        }
    }
    
    /// <summary>
    /// Generated from: Controller
    /// </summary>
    public class JewelsPopItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopItemViewModelManager;
        
        /// <summary>
        /// The root view model is resolved under the same name, JewelsPopRoot, that the root
        /// controller uses for its manager. The two differ in type.
        /// </summary>
        private JewelsPopRootViewModel _JewelsPopRoot;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopItem")]
        public uFrame.MVVM.IViewModelManager JewelsPopItemViewModelManager
        {
            get
            {
                return this._JewelsPopItemViewModelManager;
            }
            set
            {
                this._JewelsPopItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopRoot")]
        public JewelsPopRootViewModel JewelsPopRoot
        {
            get
            {
                return this._JewelsPopRoot;
            }
            set
            {
                this._JewelsPopRoot = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopItemViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopItemViewModel> JewelsPopItemViewModels
        {
            get
            {
                return this.JewelsPopItemViewModelManager.OfType<JewelsPopItemViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for any view model that is not a JewelsPopItemViewModel.
            this.InitializeJewelsPopItem(((JewelsPopItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopItemViewModel</returns>
        public virtual JewelsPopItemViewModel CreateJewelsPopItem()
        {
            var viewModel = ((JewelsPopItemViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopItemViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopItemViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeJewelsPopItem(JewelsPopItemViewModel viewModel)
        {
            // JP_ItemBurst is the only command on items. It is wired before the item is
            // registered.
            viewModel.JP_ItemBurst.Action = this.JP_ItemBurstHandler;
            this.JewelsPopItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Undoes the Add made in InitializeJewelsPopItem.
            this.JewelsPopItemViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Generated from: Command-JP_ItemBurst
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_ItemBurstHandler(JP_ItemBurstCommand command)
        {
            // Perform the command
            JP_ItemBurst(command.Sender as JewelsPopItemViewModel, command.Argument);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_ItemBurst
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopItemViewModel</param>
        public virtual void JP_ItemBurst(JewelsPopItemViewModel viewModel, int arg)
        {
        }
    }
    
    /// <summary>
    /// Generated from: Controller
    /// </summary>
    public class JewelsPopHintControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopHintViewModelManager;
        
        private JewelsPopRootViewModel _JewelsPopRoot;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopHint")]
        public uFrame.MVVM.IViewModelManager JewelsPopHintViewModelManager
        {
            get
            {
                return this._JewelsPopHintViewModelManager;
            }
            set
            {
                this._JewelsPopHintViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopRoot")]
        public JewelsPopRootViewModel JewelsPopRoot
        {
            get
            {
                return this._JewelsPopRoot;
            }
            set
            {
                this._JewelsPopRoot = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopHintViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopHintViewModel> JewelsPopHintViewModels
        {
            get
            {
                return this.JewelsPopHintViewModelManager.OfType<JewelsPopHintViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeJewelsPopHint(((JewelsPopHintViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopHintViewModel</returns>
        public virtual JewelsPopHintViewModel CreateJewelsPopHint()
        {
            var viewModel = ((JewelsPopHintViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopHintViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopHintViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopHintViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Hints have no commands, so initialising a hint only registers it.
        /// </summary>
        public virtual void InitializeJewelsPopHint(JewelsPopHintViewModel viewModel)
        {
            this.JewelsPopHintViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.JewelsPopHintViewModelManager.Remove(viewModel);
        }
    }
    
    /// <summary>
    /// Generated from: Controller
    /// </summary>
    public class JewelsPopItemTileControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopItemTileViewModelManager;
        
        private JewelsPopRootViewModel _JewelsPopRoot;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopItemTile")]
        public uFrame.MVVM.IViewModelManager JewelsPopItemTileViewModelManager
        {
            get
            {
                return this._JewelsPopItemTileViewModelManager;
            }
            set
            {
                this._JewelsPopItemTileViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopRoot")]
        public JewelsPopRootViewModel JewelsPopRoot
        {
            get
            {
                return this._JewelsPopRoot;
            }
            set
            {
                this._JewelsPopRoot = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopItemTileViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopItemTileViewModel> JewelsPopItemTileViewModels
        {
            get
            {
                return this.JewelsPopItemTileViewModelManager.OfType<JewelsPopItemTileViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeJewelsPopItemTile(((JewelsPopItemTileViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopItemTileViewModel</returns>
        public virtual JewelsPopItemTileViewModel CreateJewelsPopItemTile()
        {
            var viewModel = ((JewelsPopItemTileViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopItemTileViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopItemTileViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopItemTileViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeJewelsPopItemTile(JewelsPopItemTileViewModel viewModel)
        {
            // Item tiles have no commands, so initialising one only registers it.
            this.JewelsPopItemTileViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Undoes the Add made in InitializeJewelsPopItemTile.
            this.JewelsPopItemTileViewModelManager.Remove(viewModel);
        }
    }
}
