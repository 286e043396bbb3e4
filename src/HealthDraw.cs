using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws the boss health bar.
    /// </summary>
    public class HealthDraw : DrawModule
    {
        private Texture2D text;
        private Texture2D bar;
        private int bossHealth;
        /// <summary>
        /// Fixed after construction, so the bar length is always relative to the starting health,
        /// even when BossHealth is set directly.
        /// </summary>
        private int startingHealth;

        /// <summary>
        /// Health the boss has left.
        /// </summary>
        public int BossHealth
        {
            get { return bossHealth; }
            set { bossHealth = value; }
        }

        /// <summary>
        /// Creates a new HealthDraw module.
        /// </summary>
        /// <param name="owner">SceneItem that owns the module.</param>
        /// <param name="text">Label drawn in front of the bar.</param>
        /// <param name="bar">Texture of the full health bar.</param>
        /// <param name="bossHealth">Health the boss starts with.</param>
        public HealthDraw(SceneItem owner, Texture2D text, Texture2D bar, int bossHealth)
            : base(owner)
        {
            this.text = text;
            this.bar = bar;
            this.bossHealth = bossHealth;
            this.startingHealth = bossHealth;
        }

        /// <summary>
        /// Draws the label and the bar shortened to the health left, or nothing once the module is destroyed.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Nothing is drawn once the owner is gone.
            if (owner == null)
            {
                return;
            }

            Globals.SpriteBatch.Draw(text, owner.AbsoloutePosition, null, blendColorAlpha, 0.0f, spriteOrigin,
                scale, mirroring, depth);

            // The bar starts right after the label, one label width along.
            Vector2 position = new Vector2(text.Width, 0);
            // Horizontal scale is the health left over the starting health, so 15 of 20 draws the
            // bar at 0.75 width. startingHealth must not be zero.
            Vector2 barScale = new Vector2((float)bossHealth / startingHealth, 1.0f);
            Globals.SpriteBatch.Draw(bar, owner.AbsoloutePosition + position, null, blendColorAlpha, 0.0f, spriteOrigin,
                barScale, mirroring, depth);
        }

        /// <summary>
        /// Takes one off the health on each boss hit.
        /// </summary>
        public override void ReceiveMessage(Message message)
        {
            if (message.MessageInfo == MessageInfo.BossHit)
            {
                bossHealth--;
            }

            // Every message, BossHit or not, still reaches the base module.
            base.ReceiveMessage(message);
        }
    }
}
