/*
 * Builds and replays Jewels Pop game states and connects the game to the app's services. A
 * JewelsPopLevel stores a grid size and ordered groups of insert points. GetBoardAtMoves and
 * GetBoardAtHint replay those points into a fresh JewelsPopBoard, whose Insert shifts existing
 * items to make room; GetBoardAtMoves then removes the cells that JewelsPopHelper.OilSpill returns
 * and closes the gaps. JewelsPopService keeps the endless-mode save, sets PlayMode from the
 * current level system and handles Escape and game end. It starts a game by pushing a level
 * descriptor and save stats into the shared JewelsPopRoot view model before publishing
 * GameRoot_Start. JewelsPopSystemLoaderBase registers the view model managers, the controllers and
 * the "JewelsPopRoot" instance that the service injects.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.UI;

namespace MatchThree
{
    [Serializable]
    public class JewelsPopLevel : LevelBase
    {
        /// <summary>
        /// Grid size in columns and rows; every board built from this level gets these bounds, and
        /// each insert is checked against them.
        /// </summary>
        public int nCols;
        public int nRows;

        /// <summary>
        /// Boards replay these groups in list order, and GetBoardAtHint replays only the first n,
        /// so the order of the groups is part of the level.
        /// </summary>
        public List<JewelsPopInsertGroup> InsertGroups;

        /// <summary>
        /// Replaces the level with one group that fills every cell with a colour from 0 to 5, since
        /// Random.Range's int upper bound is exclusive. Points are added column by column from row
        /// 0 upward, so each insert lands above the items already in its column and no item is
        /// shifted. A Col or Row of zero or less leaves one empty group.
        /// </summary>
        public void Random(int Col, int Row)
        {
            nCols = Col;
            nRows = Row;

            InsertGroups = new List<JewelsPopInsertGroup>();
            var insertGroup = new JewelsPopInsertGroup();
            for (var i = 0; i < nCols; i++)
            {
                for (var j = 0; j < nRows; j++)
                {
                    insertGroup.Points.Add(new JewelsPopInsertPoint
                    {
                        AddColumn = false,
                        Color = UnityEngine.Random.Range(0, 6),
                        Point = new Point(i, j)
                    });
                }
            }
            InsertGroups.Add(insertGroup);
        }

        /// <inheritdoc cref="LevelBase"/>
        /// <description>
        ///     <listheader>
        ///         <description>this combines both clone, and clone and rotate because Jewels Pop is symmetric</description>
        ///     </listheader>
        /// </description>
        public override LevelBase Clone()
        {
            var cloneLevel = new JewelsPopLevel();
            cloneLevel.TimeLimit = this.TimeLimit;
            cloneLevel.nCols = this.nCols;
            cloneLevel.nRows = this.nRows;

            // Each group is copied through its own Clone into a new list. A null InsertGroups
            // makes Select throw here.
            cloneLevel.InsertGroups = InsertGroups.Select(x => x.Clone()).ToList();

            return cloneLevel;
        }

        public override LevelBase CloneAndRotate()
        {
            return Clone();
        }

        /// <summary>
        /// Rebuilds the board from scratch by replaying every insert group and then applying the
        /// moves in list order. Ids count up from 0 in insert order across all groups, so a given
        /// id names the same insert for any list of moves. Only moves whose Skill is -1 change the
        /// board; all other moves are passed over. An empty Moves list gives the starting board.
        /// </summary>
        public JewelsPopBoard GetBoardAtMoves(List<JewelsPopMove> Moves)
        {
            // create new board
            var board = new JewelsPopBoard(nCols, nRows);

            // insert items
            var id = 0;
            foreach (var insertGroup in InsertGroups)
            {
                foreach (var insert in insertGroup.Points)
                {
                    // A failed insert is only logged. Its id is still used up, and the remaining
                    // inserts go on with the board as Insert left it.
                    var result = board.Insert(insert, id++);
                    if (!result)
                    {
                        Debug.Log("Insert is not valid");
                    }
                }
            }

            foreach (var move in Moves)
            {

                // apply moves if any
                if (move.Skill == -1)
                {
                    var spillPoints = JewelsPopHelper.OilSpill(board, move.Point);

                    foreach (var point in spillPoints)
                    {
                        // For each cleared cell, the item whose Point compares equal to it is
                        // taken out of the list.
                        board.Items.Remove(board.Items.Find(x => x.Point == point));
                    }

                    // fix cols' rows
                    foreach (var point in spillPoints.OrderByDescending(x => x.Row))
                    {
                        board.Items.ForEach(x =>
                        {
                            if (x.Point.Col == point.Col && x.Point.Row >= point.Row)
                            {
                                x.Point.Row--;
                            }
                        });
                    }

                    // fix cols count
                    for (var missingCol = board.nCols - 1; missingCol >= 0; missingCol--)
                    {
                        if (board.Items.Count(x => x.Point.Col == missingCol) == 0)
                        {
                            foreach (var item in board.Items)
                            {
                                if (item.Point.Col > missingCol)
                                {
                                    item.Point.Col--;
                                }
                            }
                        }
                    }
                }
            }
            return board;
        }

        /// <summary>
        /// Builds a board from only the first n insert groups and then, if given, one extra group,
        /// with its ids continuing from the last stored insert. No moves are applied. An n of 0
        /// yields only tempInsert or an empty board. An n above InsertGroups.Count makes the list
        /// indexer throw.
        /// </summary>
        public JewelsPopBoard GetBoardAtHint(int n, JewelsPopInsertGroup tempInsert = null)
        {
            // create new board
            var board = new JewelsPopBoard(nCols, nRows);

            // insert items
            var id = 0;
            for (var i=0; i<n; i++)
            {
                foreach (var insert in InsertGroups[i].Points)
                {
                    var result = board.Insert(insert, id++);
                    if (!result)
                    {
                        Debug.Log("Insert is not valid");
                    }
                }
            }
            // tempInsert goes in after the stored groups, so its points push the stored items
            // aside as any later insert would.
            if (tempInsert != null)
            {
                foreach (var insert in tempInsert.Points)
                {
                    var result = board.Insert(insert, id++);
                    if (!result)
                    {
                        Debug.Log("Insert is not valid");
                    }
                }
            }

            return board;
        }
    }

    /// <summary>
    ///     this class should be used for representing games' initial and end states
    /// </summary>
    public class JewelsPopBoard
    {
        public int nCols;
        public int nRows;
        /// <summary>
        /// Each item's own Point is its cell; the list order says nothing about position, and
        /// lookups scan the whole list.
        /// </summary>
        public List<JewelsPopItem> Items;

        public JewelsPopBoard(int nCols, int nRows)
        {
            Items = new List<JewelsPopItem>();

            this.nCols = nCols;
            this.nRows = nRows;
        }

        /// <summary>
        /// Adds one item at insert.Point after making room for it. An AddColumn insert moves every
        /// item in that column and further right one column right. Any other insert moves only the
        /// items in the same column at or above its row up one. A point outside the grid returns
        /// false with the board untouched.
        /// </summary>
        public bool Insert(JewelsPopInsertPoint insert, int id)
        {
            if (insert.Point.Col < 0 || insert.Point.Col >= nCols ||
                insert.Point.Row < 0 || insert.Point.Row >= nRows)
            {
                return false;
            }

            var tempItem = new JewelsPopItem{Id = id, Point = insert.Point.Clone(false), Color = insert.Color};

            if (insert.AddColumn)
            {
                foreach (var item in Items)
                {
                    // Example: nCols 3 with items in columns 0, 1 and 2; an AddColumn insert at
                    // column 1 moves 1 to 2 and 2 to 3. Column 3 is past the last column, so false
                    // is returned.
                    if (item.Point.Col >= insert.Point.Col)
                    {
                        item.Point.Col++;

                        // if col exceeds the boundary, tempItem shouldn't fit since Items already occupy every space
                        if (item.Point.Col >= nCols)
                        {
                            // Returning false here leaves the shifts already made in place and
                            // does not add the new item; the board methods above only log this and
                            // keep the board.
                            return false;
                        }
                    }
                }
            }
            else
            {
                foreach (var item in Items)
                {
                    // Example: nRows 3 with a column holding rows 0, 1 and 2; an insert at row 1
                    // moves 1 to 2 and 2 to 3. Row 3 equals nRows, so false is returned.
                    if (item.Point.Col == insert.Point.Col && item.Point.Row >= insert.Point.Row)
                    {
                        item.Point.Row++;

                        // if row exceeds the boundary, tempItem shouldn't fit since Items already occupy every space
                        if (item.Point.Row >= nRows)
                        {
                            return false;
                        }
                    }
                }
            }

            // The new item joins the list only after the shifting loop, so it is never shifted
            // itself.
            Items.Add(tempItem);
            return true;
        }
    }

    public class JewelsPopService : JewelsPopServiceBase, IGameSaveService
    {
        /// <summary>
        /// Set in Awake, so it refers to the last instance that woke.
        /// </summary>
        public static JewelsPopService Instance;

        /// <summary>
        /// The one save this service keeps, holding endless-mode stats and the current level;
        /// GameSave returns this same object.
        /// </summary>
        public JewelsPopGameSave ArcadeSave = new JewelsPopGameSave("JewelsPopArcade");

        [Inject("JewelsPopRoot")]
        public JewelsPopRootViewModel JewelsPopRoot;

        [Inject]
        public LevelManagerService LevelManagerService { get; set; }

        public GameSaveBase GameSave
        {
            get
            {
                return ArcadeSave;
            }
        }

        #region Service Event Handlers

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Loads the save before the endless level system is built. The subscription sets Level
        /// mode only for StandardLevelSystem and Endless mode for any other level system. Escape
        /// events are routed to OnCustomEscapeEvent.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

            ArcadeSave.Load();
            // A new endless level system is built from the endless category groups and initialised
            // on every Setup.
            LevelManagerService.EndlessLevelSystem = new JewelsPopEndlessLevelSystem(LevelManagerService.EndlessCategoryGroups);
            LevelManagerService.EndlessLevelSystem.Init();
            LevelManagerService.CurrentLevelSystemProperty.Subscribe(current =>
            {
                if (current == LevelManagerService.StandardLevelSystem)
                {
                    JewelsPopRoot.PlayMode = GamePlayMode.Level;
                }
                else
                {
                    JewelsPopRoot.PlayMode = GamePlayMode.Endless;
                }
            });
            this.OnEvent<CustomEscapeEvent>().Subscribe(OnCustomEscapeEvent);
        }

        void OnCustomEscapeEvent(CustomEscapeEvent data){
            // Escape toggles between Play and Pause. From Win it leaves to the menu for
            // endless play or to level select otherwise. All other states ignore it.
            if (JewelsPopRoot.State == GameState.Play){
                JewelsPopRoot.State = GameState.Pause;
            }else if (JewelsPopRoot.State == GameState.Pause){
                JewelsPopRoot.State = GameState.Play;
                // Resuming through Escape closes the popup only when the pause popup is the one
                // showing; any other popup stays open.
                if (PopupManager.Instance.CurrentPopup == PopupEnum.Pause)
                {
                    PopupManager.Instance.ClosePopup();
                }
            }else if (JewelsPopRoot.State == GameState.Win){
                if (JewelsPopRoot.PlayMode == GamePlayMode.Endless){
                    Publish(new RequestMainMenuScreenCommand() {ScreenType = typeof(MenuScreenViewModel)});
                }else{
                    Publish(new RequestMainMenuScreenCommand() {ScreenType = typeof(LevelSelectScreenViewModel)});
                }
            }
        }

        /// <summary>
        /// After the base handler runs, a win in level mode saves the level's result and then sets
        /// State to Win. In endless mode a win only logs and still sets Win. A loss sets GameOver
        /// only in endless mode; in level mode this handler leaves State as it is.
        /// </summary>
        public override void GameEndEventHandler(GameEndEvent data)
        {
            base.GameEndEventHandler(data);

            if (data.Win)
            {
                if (JewelsPopRoot.PlayMode == GamePlayMode.Endless)
                {
                    Debug.Log("NOTE : Impliment Endless play Game End");
                }
                else
                {
                    // Saves the current category's group and category ids, the level id, the stars
                    // gained, the move count and the award from the level descriptor.
                    LevelManagerService.SaveLevelData(LevelManagerService.CurrentCategory.GroupId,
                                                      LevelManagerService.CurrentCategory.Id,
                        JewelsPopRoot.LevelId,
                        JewelsPopRoot.nStarAcquired,
                        JewelsPopRoot.MoveCount,
                        JewelsPopRoot.LevelDescriptor.Award
                        );
                }
                JewelsPopRoot.State = GameState.Win;
            }
            else
            {
                if (JewelsPopRoot.PlayMode == GamePlayMode.Endless)
                {
                    JewelsPopRoot.State = GameState.GameOver;
                }
            }
        }
        #endregion

        #region Gameplay 

        /// <summary>
        /// Runs the base handler, requests the play screen, then copies the ids and descriptor into
        /// the root. The board's descriptor is cast with as, so a descriptor of another type leaves
        /// it null. Moves are cleared so the level begins with none recorded.
        /// </summary>
        public override void StartLevelCommandHandler(StartLevelCommand data)
        {
            base.StartLevelCommandHandler(data);
            Publish(new RequestMainMenuScreenCommand() {ScreenType = typeof(PlayScreenViewModel)});

            JewelsPopRoot.CategoryId = data.Input.CategoryId;
            JewelsPopRoot.LevelId = data.Input.LevelId;
            JewelsPopRoot.LevelDescriptor = data.Input.Descriptor;
            JewelsPopRoot.Board.LevelDescriptor = data.Input.Descriptor as JewelsPopLevel;
            (JewelsPopRoot.Board as JewelsPopBoardViewModel).Moves.Clear();


            // Polls every 200 ms until JewelsPopBoardView.IsSet is true, then publishes
            // GameRoot_Start once; Take(1) ends the subscription and its timer. The start always
            // happens on a later tick, never within this call, and polling continues for as long
            // as IsSet stays false.
            Observable.Interval(TimeSpan.FromMilliseconds(200.0))
            .Where(_ => JewelsPopBoardView.IsSet)
            .Take(1)
            .Subscribe(_ =>
            {
                JewelsPopRoot.GameRoot_Start.Publish();
            });
        }

        /// <summary>
        /// Moves endless play to the next level. The stats are reset for a fresh game with LevelId
        /// one higher and GroupId and CategoryId at 0. The endless level system steps forward, the
        /// save is written, and the game starts at once without polling for the board view.
        /// </summary>
        public void NextEndlessGame()
        {
            ArcadeSave.GameSaveStats.GroupId = 0;
            ArcadeSave.GameSaveStats.CategoryId = 0;
            ArcadeSave.GameSaveStats.LevelId++;
            ArcadeSave.GameSaveStats.MoveCount = 0;
            ArcadeSave.GameSaveStats.Moves = new List<JewelsPopMove>();
            ArcadeSave.GameSaveStats.Time = 0f;

            LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
            if (LevelManagerService.EndlessLevelSystem.SetCurrentLevel(LevelDirection.Next))
            {
                ArcadeSave.Level = LevelManagerService.EndlessLevelSystem.CurrentLevel.Descriptor;
            }
            else
            {
                // On failure ArcadeSave.Level keeps the previous level, and that level is still
                // saved and started below.
                Debug.LogError("Level not found");
            }
            // true is the same flag that SaveGame forwards to Save as includeLevel.
            ArcadeSave.Save(true);

            // The level and stats must reach the root before GameRoot_Start fires.
            JewelsPopRoot.LevelDescriptor = ArcadeSave.Level;
            JewelsPopRoot.Board.LevelDescriptor = ArcadeSave.Level;
            JewelsPopRoot.SetJewelsPopSaveStats(ArcadeSave.GameSaveStats);
            JewelsPopRoot.GameRoot_Start.Publish();
        }

        public void SaveGame(bool includeLevel = false)
        {
            // Only endless play is saved; a level game leaves the arcade save as it was.
            if (JewelsPopRoot.PlayMode != GamePlayMode.Endless)
            {
                return;
            }
            // The root's live stats are copied into the save first, so the save reflects the game
            // in progress.
            ArcadeSave.GameSaveStats = JewelsPopRoot.GetJewelsPopSaveStats();
            GameSave.Save(includeLevel);
        }

        /// <summary>
        /// Opens the play screen in endless mode. With newGame the stored save is deleted, the
        /// stats are reset and the level system is set to group 0, category 0, level 0. Otherwise
        /// the save is reloaded and the level system is pointed at the ids in the loaded stats.
        /// </summary>
        public void ContinueGameSave(bool newGame = false)
        {
            Publish(new RequestMainMenuScreenCommand() {ScreenType = typeof(PlayScreenViewModel)});

            JewelsPopRoot.PlayMode = GamePlayMode.Endless;
            if (newGame)
            {
                ArcadeSave.Delete();
                ArcadeSave.GameSaveStats = new JewelsPopSaveStats();

                LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
                if (LevelManagerService.EndlessLevelSystem.SetCurrentLevel(0, 0, 0))
                {
                    ArcadeSave.Level = LevelManagerService.EndlessLevelSystem.CurrentLevel.Descriptor;
                }
                else
                {
                    Debug.LogError("Level not found");
                }
            }
            else
            {
                ArcadeSave.Load();
                LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
                // The result is not checked; the level shown comes from ArcadeSave.Level as Load
                // restored it, not from the level system.
                LevelManagerService.EndlessLevelSystem.SetCurrentLevel(ArcadeSave.GameSaveStats.GroupId, ArcadeSave.GameSaveStats.CategoryId, ArcadeSave.GameSaveStats.LevelId);
            }

            JewelsPopRoot.LevelDescriptor = ArcadeSave.Level;
            JewelsPopRoot.Board.LevelDescriptor = ArcadeSave.Level;
            JewelsPopRoot.SetJewelsPopSaveStats(ArcadeSave.GameSaveStats);

            // Uses the same 200 ms poll as StartLevelCommandHandler, so the start waits until
            // JewelsPopBoardView.IsSet is true.
            Observable.Interval(TimeSpan.FromMilliseconds(200.0))
            .Where(_ => JewelsPopBoardView.IsSet)
            .Take(1)
            .Subscribe(_ =>
            {
                JewelsPopRoot.GameRoot_Start.Publish();
            });
        }

        #endregion
    }

}

namespace MatchThree
{
    public class JewelsPopSystemLoaderBase : SystemLoader
    {
    	private JewelsPopRootViewModel _JewelsPopRoot;
    	private GameRootBaseController _GameRootBaseController;
    	private GameBoardBaseController _GameBoardBaseController;
    	private JewelsPopRootController _JewelsPopRootController;
    	private JewelsPopBoardController _JewelsPopBoardController;
    	private JewelsPopItemController _JewelsPopItemController;
    	private JewelsPopHintController _JewelsPopHintController;
    	private JewelsPopItemTileController _JewelsPopItemTileController;
    	
    	/// <summary>
    	/// The getter creates the root view model with id "JewelsPopRoot" on first read; the setter
    	/// discards its value, so injection never replaces that instance.
    	/// </summary>
    	[Inject("JewelsPopRoot")]
        public virtual JewelsPopRootViewModel JewelsPopRoot {
        	get
        	{
        		if (_JewelsPopRoot == null) _JewelsPopRoot = this.CreateViewModel<JewelsPopRootViewModel>("JewelsPopRoot");
        		return _JewelsPopRoot;
        	}
        	set
        	{
        	}
        }
    	
    	/// <summary>
    	/// Each controller getter asks the container to create its controller on first read, unless
    	/// a value was stored through the setter first.
    	/// </summary>
    	[Inject]
        public virtual GameRootBaseController GameRootBaseController {
        	get
        	{
        		if (_GameRootBaseController == null) _GameRootBaseController = Container.CreateInstance(typeof(GameRootBaseController)) as GameRootBaseController;
        		return _GameRootBaseController;
        	}
        	set
        	{
        		_GameRootBaseController = value;
        	}
        }
    	
    	[Inject]
        public virtual GameBoardBaseController GameBoardBaseController {
        	get
        	{
        		if (_GameBoardBaseController == null) _GameBoardBaseController = Container.CreateInstance(typeof(GameBoardBaseController)) as GameBoardBaseController;
        		return _GameBoardBaseController;
        	}
        	set
        	{
        		_GameBoardBaseController = value;
        	}
        }
    	
    	[Inject]
        public virtual JewelsPopRootController JewelsPopRootController {
        	get
        	{
        		if (_JewelsPopRootController == null) _JewelsPopRootController = Container.CreateInstance(typeof(JewelsPopRootController)) as JewelsPopRootController;
        		return _JewelsPopRootController;
        	}
        	set
        	{
        		_JewelsPopRootController = value;
        	}
        }
    	
    	[Inject]
        public virtual JewelsPopBoardController JewelsPopBoardController {
        	get
        	{
        		if (_JewelsPopBoardController == null) _JewelsPopBoardController = Container.CreateInstance(typeof(JewelsPopBoardController)) as JewelsPopBoardController;
        		return _JewelsPopBoardController;
        	}
        	set
        	{
        		_JewelsPopBoardController = value;
        	}
        }
    	
    	[Inject]
        public virtual JewelsPopItemController JewelsPopItemController {
        	get
        	{
        		if (_JewelsPopItemController == null) _JewelsPopItemController = Container.CreateInstance(typeof(JewelsPopItemController)) as JewelsPopItemController;
        		return _JewelsPopItemController;
        	}
        	set
        	{
        		_JewelsPopItemController = value;
        	}
        }
    	
    	[Inject]
        public virtual JewelsPopHintController JewelsPopHintController {
        	get
        	{
        		if (_JewelsPopHintController == null) _JewelsPopHintController = Container.CreateInstance(typeof(JewelsPopHintController)) as JewelsPopHintController;
        		return _JewelsPopHintController;
        	}
        	set
        	{
        		_JewelsPopHintController = value;
        	}
        }
    	
    	[Inject]
        public virtual JewelsPopItemTileController JewelsPopItemTileController {
        	get
        	{
        		if (_JewelsPopItemTileController == null) _JewelsPopItemTileController = Container.CreateInstance(typeof(JewelsPopItemTileController)) as JewelsPopItemTileController;
        		return _JewelsPopItemTileController;
        	}
        	set
        	{
        		_JewelsPopItemTileController = value;
        	}
        }

    	/// <summary>
    	/// Each controller is read through its property, so one that was not injected is created
    	/// here. The root view model is registered under "JewelsPopRoot", the name JewelsPopService
    	/// injects with.
    	/// </summary>
    	public override void Load() {
    		Container.RegisterViewModelManager<GameRootBaseViewModel>(new ViewModelManager<GameRootBaseViewModel>());
    		Container.RegisterController<GameRootBaseController>(this.GameRootBaseController);
    		Container.RegisterViewModelManager<GameBoardBaseViewModel>(new ViewModelManager<GameBoardBaseViewModel>());
    		Container.RegisterController<GameBoardBaseController>(this.GameBoardBaseController);
    		Container.RegisterViewModelManager<JewelsPopRootViewModel>(new ViewModelManager<JewelsPopRootViewModel>());
    		Container.RegisterController<JewelsPopRootController>(this.JewelsPopRootController);
    		Container.RegisterViewModelManager<JewelsPopBoardViewModel>(new ViewModelManager<JewelsPopBoardViewModel>());
    		Container.RegisterController<JewelsPopBoardController>(this.JewelsPopBoardController);
    		Container.RegisterViewModelManager<JewelsPopItemViewModel>(new ViewModelManager<JewelsPopItemViewModel>());
    		Container.RegisterController<JewelsPopItemController>(this.JewelsPopItemController);
    		Container.RegisterViewModelManager<JewelsPopHintViewModel>(new ViewModelManager<JewelsPopHintViewModel>());
    		Container.RegisterController<JewelsPopHintController>(this.JewelsPopHintController);
    		Container.RegisterViewModelManager<JewelsPopItemTileViewModel>(new ViewModelManager<JewelsPopItemTileViewModel>());
    		Container.RegisterController<JewelsPopItemTileController>(this.JewelsPopItemTileController);
    		Container.RegisterViewModel(this.JewelsPopRoot, "JewelsPopRoot");
    		
    	}
    }
}
