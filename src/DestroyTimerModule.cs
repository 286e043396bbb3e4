namespace NinjaGuardian
{
    /// <summary>
    /// Timer module that destroys the scene item when the timer ticks.
    /// </summary>
    public class DestroyTimerModule : TimerModule
    {
        #region Constructors
        #region Standard
        /// <summary>
        /// Creates a new destroy timer module with the given owner and timer.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="timer"></param>
        public DestroyTimerModule(SceneItem owner, Timer timer)
            : base(owner, timer)
        {
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Destroys the scene item.
        /// </summary>
        public override void Execute()
        {
            // This passes true, whereas BossFlameUpdate destroys its flame with false.
            owner.Destroy(true);
        }
        #endregion
    }
}
