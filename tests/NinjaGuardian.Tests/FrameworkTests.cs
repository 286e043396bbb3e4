/*
 * Checks two parts of the game's own framework through Driver: Globals.Input must report a new
 * press only on the frame a button goes down, and a SceneItem must update, then destroy, the items
 * under it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using NinjaGuardian;
using Xunit;

namespace NinjaGuardian.Tests
{
    /// <summary>
    /// The game's own wiring on the stand-in: the input handler's rules and the scene graph.
    /// </summary>
    public class FrameworkTests
    {
        [Fact]
        public void InputHandlerSeesAPressOnlyOnTheFrameItStarts()
        {
            Driver driver = new Driver();
            // On the first held frame A is down now and was up the frame before, which is the
            // pattern of a new press; on the second frame A is down in both.
            driver.Hold("A");
            Assert.True(Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A));
            driver.Hold("A");
            Assert.True(Globals.Input.CurrentIsDown(Buttons.A));
            Assert.False(Globals.Input.PrevIsUp(Buttons.A));
            // Each Hold replaces the held buttons, so A is up in this frame; the stick direction
            // reads as full deflection, Y = 1.
            driver.Hold("LeftThumbstickUp");
            Assert.Equal(1f, Globals.Input.CurrentThumbPosition(Thumbstick.Left).Y);
            Assert.False(Globals.Input.CurrentIsDown(Buttons.A));
        }

        [Fact]
        public void SceneItemUpdatesItsModulesAndChildrenAndDestroysThemWithTheirDestroyModules()
        {
            Driver driver = Driver.At(Room.TutOne);
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            // The bat is placed 200 pixels lower in Y than the ninja, inside a room item of its
            // own.
            SceneItem bat = ObjectFactory.CreateEnemy(Globals.Ninja.Position - new Vector2(0, 200), EnemyType.Bat);
            room.AddChild(bat);
            SceneItem.Root.AddChild(room);
            Vector2 start = bat.Position;

            driver.Hold("", 10);
            Assert.NotEqual(start.X, bat.PositionX);

            // Destroying with true takes the children too: the bat loses its draw module, and a
            // deadEnemy item is left on the root.
            room.Destroy(true);
            Assert.Null(bat.DrawModule);
            Assert.Empty(room.Children);
            Assert.Contains(SceneItem.Root.Children, item => "deadEnemy".Equals(item.Tag));
        }
    }
}
