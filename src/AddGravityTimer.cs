using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace NinjaGuardian
{
    public class AddGravityTimer : TimerModule
    {   
        /// <summary>
        /// Constructor
        /// </summary>
        public AddGravityTimer(SceneItem owner, Timer timer)
            : base(owner, timer)
        {
        }

        /// <summary>
        /// Executes the module timer's effect on the owner
        /// Attaches a GravityUpdate module to the owner
        /// </summary>
        public override void Execute()
        {
            // Each run attaches a new GravityUpdate along Vector2.UnitY, so running this timer
            // twice leaves the owner with two gravity modules.
            owner.AttachModule(new GravityUpdate(owner, Vector2.UnitY, 300, 50f, false));
        }
    }
}
