using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using DeleDCE.Core.SceneObjects;
using File.ZALRATOR;

namespace WizEd.Core
{
    /// <summary>
    /// Singleton class for global variables.
    /// </summary>
    public sealed class Global
    {
        private DXSFile _currentDXS;

        /// <summary>
        /// Each entry holds two snapshots, the DXS scene and the BOP placements. Both are read back
        /// together, with index 0 for DXS and 1 for BOP.
        /// </summary>
        private Stack<MemoryStream[]> undoStack = new Stack<MemoryStream[]>();
        private Stack<MemoryStream[]> redoStack = new Stack<MemoryStream[]>();

        /// <summary>
        /// Occurs when a scene is loaded.
        /// </summary>
        public event SceneLoadedHandler OnSceneLoaded;
        public delegate void SceneLoadedHandler(object sender, EventArgs e);

        /// <summary>
        /// Occurs when the grid size changes.
        /// </summary>
        public event GridChangedHandler OnGridChanged;
        public delegate void GridChangedHandler(object sender, EventArgs e);

        /// <summary>
        /// Occurs after an undo operation is pushed.
        /// </summary>
        public event UndoTriggeredHandler OnUndoPushed;
        public delegate void UndoTriggeredHandler(object sender, EventArgs e);

        /// <summary>
        /// Occurs after a redo operation is pushed.
        /// </summary>
        public event RedoTriggeredHandler OnRedoPushed;
        public delegate void RedoTriggeredHandler(object sender, EventArgs e);

        /// <summary>
        /// Occurs before an undo operation is executed.
        /// </summary>
        public event UndoTriggeringHandler BeforeUndo;
        public delegate void UndoTriggeringHandler(object sender, EventArgs e);

        /// <summary>
        /// Occurs after an undo operation is executed.
        /// </summary>
        public event UndoTriggeredHandler AfterUndo;

        /// <summary>
        /// Occurs before a redo operation is executed.
        /// </summary>
        public event RedoTriggeringHandler BeforeRedo;
        public delegate void RedoTriggeringHandler(object sender, EventArgs e);

        /// <summary>
        /// Occurs after a redo operation is executed.
        /// </summary>
        public event RedoTriggeredHandler AfterRedo;

        /// <summary>
        /// Gets or sets the size of the grid in 3D view.
        /// </summary>
        /// <value>
        /// The size of the grid.
        /// </value>

        private float _gridSize = 64;
        public float GridSize
        {
            get { return _gridSize; }
            set
            {
                _gridSize = value;
                if (OnGridChanged != null)
                {
                    // The new grid size is passed as the sender, so handlers read it from sender
                    // rather than from the event args.
                    OnGridChanged(_gridSize, new EventArgs());
                }
            }
        }

        #region Undo/Redo

        public bool HasUndo
        {
            get { return (undoStack.Count > 0); }
        }

        /// <summary>
        /// Call before a change is made. A new edit clears the redo history. The streams are
        /// rewound so PopUndo can read them from the start.
        /// </summary>
        public void PushUndo()
        {
            redoStack.Clear();

            MemoryStream dxsStream = new MemoryStream();
            MemoryStream bopStream = new MemoryStream();

            // Assumes a scene is loaded. CurrentDXS is null until LoadScene has run.
            CurrentDXS.Write(dxsStream);
            CurrentBOP.Write(bopStream);

            dxsStream.Position = 0;
            bopStream.Position = 0;

            undoStack.Push(new MemoryStream[] { dxsStream, bopStream });
            if (OnUndoPushed != null)
            {
                OnUndoPushed(null, new EventArgs());
            }
        }

        public void PopUndo()
        {
            if (undoStack.Count == 0)
            {
                return;
            }

            if (BeforeUndo != null)
            {
                BeforeUndo(null, new EventArgs());
            }

            // The current state is saved to redo before the undo snapshot replaces it.
            PushRedo();

            MemoryStream[] currStreams = undoStack.Pop();

            DXSFile file = new DXSFile();
            file.Open(currStreams[0]);
            // Serialised snapshots do not carry the file path or name, so the current ones are
            // copied across. Otherwise a later save would lose its target.
            file.Path = CurrentDXS.Path;

            File.BOP.BOPFile bopFile = new File.BOP.BOPFile(currStreams[1]);
            bopFile.FileName = CurrentBOP.FileName;

            // LoadScene clears the selection, since the selected objects belong to the replaced
            // scene.
            LoadScene(file, bopFile);

            if (AfterUndo != null)
            {
                AfterUndo(null, new EventArgs());
            }
        }

        /// <summary>
        /// Empties the undo and redo histories, as for a newly opened level.
        /// </summary>
        public void ClearHistory()
        {
            undoStack.Clear();
            redoStack.Clear();
        }

        public bool HasRedo
        {
            get { return (redoStack.Count > 0); }
        }

        private void PushRedo()
        {
            MemoryStream dxsStream = new MemoryStream();
            MemoryStream bopStream = new MemoryStream();

            CurrentDXS.Write(dxsStream);
            CurrentBOP.Write(bopStream);

            dxsStream.Position = 0;
            bopStream.Position = 0;

            redoStack.Push(new MemoryStream[] { dxsStream, bopStream });
            if (OnRedoPushed != null)
            {
                OnRedoPushed(null, new EventArgs());
            }
        }

        public void PopRedo()
        {
            if (redoStack.Count == 0)
            {
                return;
            }

            if (BeforeRedo != null)
            {
                BeforeRedo(null, new EventArgs());
            }

            // This mirrors PushUndo but does not clear the redo stack or raise OnUndoPushed. This
            // way the rest of the redo history survives.
            MemoryStream dxsStream = new MemoryStream();
            MemoryStream bopStream = new MemoryStream();

            CurrentDXS.Write(dxsStream);
            CurrentBOP.Write(bopStream);

            dxsStream.Position = 0;
            bopStream.Position = 0;

            undoStack.Push(new MemoryStream[] { dxsStream, bopStream });

            MemoryStream[] currStreams = redoStack.Pop();

            DXSFile file = new DXSFile();
            file.Open(currStreams[0]);
            file.Path = CurrentDXS.Path;

            File.BOP.BOPFile bopFile = new File.BOP.BOPFile(currStreams[1]);
            bopFile.FileName = CurrentBOP.FileName;

            LoadScene(file, bopFile);

            if (AfterRedo != null)
            {
                AfterRedo(null, new EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {

            foreach (string bpkPath in BPKManager.LoadedBPKs)
            {
                ProcessBPK(bpkPath);
            }

            // Existing archives are processed first, then changes are tracked from here on.
            BPKManager.LoadedBPKs.ListChanged += LoadedBPKs_ListChanged;
            BPKManager.LoadedBPKs.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Processes the content from a BPK.
        /// </summary>
        /// <param name="bpkPath">The BPK path.</param>
        private void ProcessBPK(string bpkPath)
        {
            // Load zalrator definitions
            System.IO.Stream BPKStream = BPKManager.GetFile(bpkPath, "main.zalrator");
            if (BPKStream != null)
            {
                ZALRATORFile zalratorFile;
                using (BPKStream)
                    zalratorFile = new ZALRATORFile(BPKStream);
                foreach (ObjInfo zalratorInfo in zalratorFile.objInfos)
                {
                    // Entries with MapNum 0 or less are ignored.
                    if (zalratorInfo.MapNum > 0)
                    {

                        // Hack for Wreckfest
                        // Both Animbarrel and Propanetank need to load as an animbarrel
                        if (zalratorInfo.MapNum == 4343 || zalratorInfo.MapNum == 4242)
                        {
                            // Both IDs are remapped to MapNum 1, so they resolve to that object
                            // definition.
                            zalratorInfo.MapNum = 1;
                        }
                        bool found = false;
                        for (int i = 0; i < _objInfos.Count; i++)
                        {
                            // A later archive overrides an earlier definition with the same
                            // MapNum, so load order decides which one wins.
                            if (zalratorInfo.MapNum == _objInfos[i].MapNum)
                            {
                                _objInfos[i] = zalratorInfo;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            _objInfos.Add(zalratorInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the ListChanged event of the LoadedBPKs control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ListChangedEventArgs"/> instance containing the event data.</param>
        private void LoadedBPKs_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A removal cannot be undone entry by entry, so every remaining archive is reprocessed
            // from scratch.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                _objInfos.Clear();
                foreach (string bpkPath in BPKManager.LoadedBPKs)
                {
                    ProcessBPK(bpkPath);
                }
            }

            if (e.ListChangedType != ListChangedType.ItemAdded)
            {
                return;
            }

            string newBPK = BPKManager.LoadedBPKs[e.NewIndex];
            ProcessBPK(newBPK);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Global"/> class.
        /// </summary>
        public Global() { }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        static readonly Global instance = new Global();

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <value>
        /// The singleton instance.
        /// </value>
        public static Global Instance { get { return instance; } }

        /// <summary>
        /// Gets the object information by mapnum.
        /// </summary>
        /// <param name="mapnum">The mapnum.</param>
        /// <returns>The object information.</returns>
        public ObjInfo GetObjInfoByMapnum(int mapnum)
        {
            foreach (ObjInfo info in _objInfos)
            {
                if (info.MapNum == mapnum)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads the scene.
        /// </summary>
        /// <param name="dxs">The DXS.</param>
        /// <param name="bop">The BOP.</param>
        public void LoadScene(DXSFile dxs, File.BOP.BOPFile bop)
        {
            _currentDXS = dxs;
            _currentBOP = bop;
            Selection.ClearAll();
            // The selection is cleared even when the file has no scenes, but listeners are only
            // told when at least one scene exists.
            if (_currentDXS.Scenes.Count > 0)
            {
                if (OnSceneLoaded != null)
                {
                    OnSceneLoaded(null, new EventArgs());
                }
            }
        }

        #region properties

        /// <summary>
        /// Gets the currently loaded DXS scene.
        /// </summary>
        public DXSFile CurrentDXS { get { return _currentDXS; } }

        /// <summary>
        /// Starts as an empty BOP file so CurrentBOP is never null. CurrentDXS has no such default.
        /// </summary>
        private File.BOP.BOPFile _currentBOP = new File.BOP.BOPFile();

        /// <summary>
        /// Gets the currently loaded BOP scene.
        /// </summary>
        public File.BOP.BOPFile CurrentBOP { get { return _currentBOP; } }

        private BindingList<ObjInfo> _objInfos = new BindingList<ObjInfo>();

        /// <summary>
        /// Gets the object information list.
        /// </summary>
        public BindingList<ObjInfo> ObjInfos {  get { return _objInfos; }  }

        #endregion


    }
}
