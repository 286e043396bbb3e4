using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Collections.ObjectModel;

namespace NinjaGuardian
{
#if WINDOWS || XBOX
    /// <summary>
    /// A node in the scene that updates and draws its attached modules and its children.
    /// </summary>
    public sealed class SceneItem : DrawableGameComponent
    {
        #region Statics
        #region Variables
        /// <summary>
        /// Current unique id counter to use when creating a scene item, so every scene item in the scene is unique.
        /// </summary>
        static int idCounter = 0;

        /// <summary>
        /// The root scene item, all other scene items belong to it.
        /// </summary>
        public static SceneItem Root;

        /// <summary>
        /// Root for all of the ui objects.
        /// </summary>
        public static SceneItem UiRoot;
        #endregion

        #region Comparer
        /// <summary>
        /// Comparer used to make each scene item unique.
        /// </summary>
        public static readonly IComparer<SceneItem> SceneItemComparer = new SceneItemComparer();
        #endregion
        #endregion

        #region Fields
        #region Serialized
        #region Info
        /// <summary>
        /// Holds the parent of this scene item if there is one.
        /// </summary>
        private SceneItem parent;

        /// <summary>
        /// Holds all the childen of this scene item.
        /// </summary>
        private List<SceneItem> children;

        /// <summary>
        /// Collection of timers used by this scene item.
        /// </summary>
        private List<Timer> timers;

        /// <summary>
        /// Collection of update modules used by this scene item.
        /// </summary>
        private List<UpdateModule> updateModules;

        /// <summary>
        /// Draw module used by this scene item.
        /// </summary>
        private DrawModule drawModule;

        /// <summary>
        /// Physics module used by this scene item.
        /// </summary>
        private PhysicsModule physicsModule;

        /// <summary>
        /// Collection of collision moudles used by this scene item.
        /// </summary>
        private List<CollisionModule> collisionModules;

        /// <summary>
        /// Collection of destroy modules used by this scene item.
        /// </summary>
        private List<DestroyModule> destroyModules;
        #endregion

        #region Transform
        /// <summary>
        /// Position of this scene item relative to its parent.
        /// </summary>
        private Vector2 position;

        /// <summary>
        /// Rotation of this scene item relative to its parent.
        /// </summary>
        private float rotation;
        #endregion

        #region Activation
        /// <summary>
        /// Holds whether this scene item is updating.
        /// </summary>
        private bool updateSceneItem;

        /// <summary>
        /// Holds whether this scene item is drawing.
        /// </summary>
        private bool drawSceneItem;

        /// <summary>
        /// Holds whether this scene item has been destroyed.
        /// </summary>
        private bool destroyed;
        #endregion

        #region Misc
        /// <summary>
        /// Holds the unique id of this scene item.
        /// </summary>
        private int uniqueId;

        /// <summary>
        /// Tag used to store object about this object.
        /// </summary>
        private object tag;
        #endregion
        #endregion
        #endregion
        
        #region Properties
        #region Accessors
        #region Get
        /// <summary>
        /// Get the parent of this scene item.
        /// </summary>
        public SceneItem Parent { get { return parent; } }

        /// <summary>
        /// Get the collection of children this scene item posses.
        /// </summary>
        public ReadOnlyCollection<SceneItem> Children { get { return children.AsReadOnly(); } }

        /// <summary>
        /// Gets the unique id of this scene item.
        /// </summary>
        public int UniqueId { get { return uniqueId; } }

        /// <summary>
        /// Get the draw module of this scene item.
        /// </summary>
        public DrawModule DrawModule { get { return drawModule; } }

        /// <summary>
        /// Get the phyics module of this scene item.
        /// </summary>
        public PhysicsModule PhysicsModule { get { return physicsModule; } }

        /// <summary>
        /// Get the collection of update modules of this scene item.
        /// </summary>
        public ReadOnlyCollection<UpdateModule> UpdateModules { get { return updateModules.AsReadOnly(); } }

        /// <summary>
        /// Get the collection of collision modules of this scene item.
        /// </summary>
        public ReadOnlyCollection<CollisionModule> CollisionModules { get { return collisionModules.AsReadOnly(); } }

        /// <summary>
        /// Get the collection of destroy modules of this scene item.
        /// </summary>
        public ReadOnlyCollection<DestroyModule> DestroyModules { get { return destroyModules.AsReadOnly(); } }

        /// <summary>
        /// Get the collection of timers of this scene item.
        /// </summary>
        public ReadOnlyCollection<Timer> Timers { get { return timers.AsReadOnly(); } }
        #endregion

        #region Set
        /// <summary>
        /// Get the position of this scene item or set its position.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Get the x position of this scene item or sets its x position.
        /// </summary>
        public float PositionX
        {
            get { return position.X; }
            set { position.X = value; }
        }

        /// <summary>
        /// Get the y position of this scene item or sets its y position.
        /// </summary>
        public float PositionY
        {
            get { return position.Y; }
            set { position.Y = value; }
        }

        /// <summary>
        /// Get the absolute position of this scene item.
        /// </summary>
        public Vector2 AbsoloutePosition 
        {
            get
            {
                if (parent == null)
                    return position;
                else
                    return (position + parent.AbsoloutePosition);
            }
            set
            {
                if (parent == null)
                    position = value;
                else
                    position =  value - parent.AbsoloutePosition;
            }
        }

        /// <summary>
        /// Get the rotation of this scene item or set its rotation.
        /// </summary>
        public float Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value % 360;

                rotation = rotation < 0 ? rotation + 360 : rotation;
            }
        }

        /// <summary>
        /// Get the absolute rotation of this scene item or set its rotation using its absolute rotation.
        /// </summary>
        public float AbsolouteRotation
        {
            get
            {
                if (parent == null)
                    return rotation;
                else
                    return rotation + parent.AbsolouteRotation;
            }
            set
            {
                if (parent == null)
                    Rotation = value;
                else
                    Rotation = value - parent.AbsolouteRotation;
            }
        }

        /// <summary>
        /// Gets or sets whether the scene item should be drawn.
        /// </summary>
        public bool DrawSceneItem { get { return drawSceneItem; } set { drawSceneItem = value; } }

        /// <summary>
        /// Gets or sets whether the scene item should be updated.
        /// </summary>
        public bool UpdateSceneItem { get { return updateSceneItem; } set { updateSceneItem = value; } }

        /// <summary>
        /// Gets or sets the tag of this scene item.
        /// </summary>
        public object Tag { get { return tag; } set { tag = value; } }
        #endregion
        #endregion
        #endregion

        #region Constructors
        #region Standard
        /// <summary>
        /// Creates a new scene item with the given game and position.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="position"></param>
        public SceneItem(Game game, Vector2 position)
            : this(game, position, 0f, null)
        {
        }

        /// <summary>
        /// Creates a new scene item with the given game and position and rotation.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="position"></param>
        /// <param name="rotation"></param>
        public SceneItem(Game game, Vector2 position, float rotation)
            : this(game, position, rotation, null)
        {
        }

        /// <summary>
        /// Creates a new scene item with the given game, position, rotation, and parent.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="position"></param>
        /// <param name="rotation"></param>
        /// <param name="parent"></param>
        public SceneItem(Game game, Vector2 position, float rotation, SceneItem parent)
            : base(game)
        {
            this.parent = null;

            if (parent != null)
                parent.AddChild(this);

            children = new List<SceneItem>();

            timers = new List<Timer>();
            updateModules = new List<UpdateModule>();
            drawModule = null;
            physicsModule = null;
            collisionModules = new List<CollisionModule>();
            destroyModules = new List<DestroyModule>();

            this.position = position;
            this.rotation = rotation;

            updateSceneItem = true;
            drawSceneItem = true;

            idCounter++;
            uniqueId = idCounter;
            destroyed = false;

            tag = null;
        }
        #endregion
        #endregion
        #region Game Loop
        /// <summary>
        /// Allows the game component to update itself.
        /// </summary>
        public override void  Update(GameTime gameTime)
        {
            if (updateSceneItem)
            {
                for (int i = updateModules.Count - 1; i >= 0 && !destroyed; i--)
                    updateModules[i].Update(gameTime);

                for (int i = timers.Count - 1; i >= 0 && !destroyed; i--)
                {
                    if (timers[i].Tick(gameTime))
                    {
                        timers[i].Destroy();
                        timers.RemoveAt(i);
                    }
                }

                if (physicsModule != null)
                {
                    if (parent != null && physicsModule.IsTester)
                    {
                        SceneItem collision = physicsModule.TestForCollisions(parent.Children);

                        if (collision != null)
                            for (int i = collisionModules.Count - 1; i >= 0 && !destroyed; i--)
                                collisionModules[i].CollisionResponse(collision);
                    }
                }

                for (int i = children.Count - 1; i >= 0 && !destroyed; i--)
                {
                    if (i >= children.Count)
                        i = children.Count - 1;

                    children[i].Update(gameTime);
                }
            }
        }

        /// <summary>
        /// Allows the game component to draw itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (drawSceneItem)
            {
                if (drawModule != null)
                    drawModule.Draw(gameTime);

                for (int i = children.Count - 1; i >= 0 && !destroyed; i--)
                    children[i].Draw(gameTime);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a timer to this scene item.
        /// </summary>
        /// <param name="timer"></param>
        public void AddTimer(Timer timer)
        {
            timers.Add(timer);
        }

        /// <summary>
        /// Attaches any update module to this scene item.
        /// </summary>
        /// <param name="module"></param>
        public void AttachModule(UpdateModule module)
        {
            updateModules.Add(module);
        }

        /// <summary>
        /// Attaches a draw module to this scene item.
        /// </summary>
        /// <param name="module"></param>
        public void AttachModule(DrawModule module)
        {
            if (drawModule != null)
            {
                drawModule.Destroy();
                drawModule = null;
            }

            drawModule = module;
        }

        /// <summary>
        /// Attaches a physics module to this scene item.
        /// </summary>
        /// <param name="module"></param>
        public void AttachModule(PhysicsModule module)
        {
            if (physicsModule != null)
            {
                physicsModule.Destroy();
                physicsModule = null;
            }

            physicsModule = module;
        }

        /// <summary>
        /// Attaches a collision module to this scene item.
        /// </summary>
        /// <param name="module"></param>
        public void AttachModule(CollisionModule module)
        {
            collisionModules.Add(module);
        }

        /// <summary>
        /// Attaches a destroy module to this scene item.
        /// </summary>
        /// <param name="module"></param>
        public void AttachModule(DestroyModule module)
        {
            destroyModules.Add(module);
        }

        /// <summary>
        /// Adds a child to this scene item.
        /// </summary>
        /// <param name="child"></param>
        public void AddChild(SceneItem child)
        {
            if (child.Parent != null)
                child.parent.RemoveChild(child);

            child.parent = this;
            children.Add(child);
        }

        /// <summary>
        /// Removes a child from this scene item.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public SceneItem RemoveChild(SceneItem child)
        {
            if (children.Remove(child))
            {
                child.parent = null;
                return child;
            }

            return null;
        }

        /// <summary>
        /// Detachs this child from its parent.
        /// </summary>
        /// <returns></returns>
        public void DetachFromParent()
        {
            parent.RemoveChild(this);
            parent = null;
        }

        /// <summary>
        /// Destroys this scene item.
        /// </summary>
        /// <param name="executeDestroyModules"></param>
        public void Destroy(bool executeDestroyModules)
        {
            if (!destroyed)
            {        
                destroyed = true;

                if (executeDestroyModules)
                    foreach (DestroyModule d_module in destroyModules)
                    {
                        d_module.Execute();
                        d_module.Destroy();
                    }
                else
                    foreach (DestroyModule d_module in destroyModules)
                        d_module.Destroy();
                destroyModules.Clear();
                foreach (Timer timer in timers)
                    timer.Destroy();

                timers.Clear();
                foreach (UpdateModule u_module in updateModules)
                    u_module.Destroy();
                updateModules.Clear();
                if (drawModule != null)
                {
                    drawModule.Destroy();
                    drawModule = null;
                }

                if (physicsModule != null)
                {
                    physicsModule.Destroy();
                    physicsModule = null;
                }

                foreach (CollisionModule c_module in collisionModules)
                    c_module.Destroy();
                collisionModules.Clear();
                
                if (parent != null)
                {
                    if (!parent.destroyed)
                        parent.RemoveChild(this);
                    parent = null;
                }

                foreach (SceneItem child in children)
                {
                    child.Destroy(executeDestroyModules);
                }

                children.Clear();

                updateSceneItem = false;
                drawSceneItem = false;

                tag = null;

                this.Dispose(true);
            }
        }
        #endregion
    }
#endif
}
