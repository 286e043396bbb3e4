/*
 * Times a room transition in milliseconds. At the closePoint fraction of transitionTime it loads
 * the next room once, resetting the level score if flagged; at the full time it hides its owner
 * and returns to the in-room state.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian {
	public class TransitionUpdate : UpdateModule {
		float transitionTime;
		float closePoint;
		float elapsedTime;
		bool roomLoaded;
		Room nextRoom;

		public TransitionUpdate(SceneItem owner, float transitionTime, float closePoint, Room nextRoom) : base(owner) {
			this.transitionTime = transitionTime;
			this.closePoint = closePoint;
			this.nextRoom = nextRoom;
		}

		public override void Update(GameTime gameTime) {
			elapsedTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
			// For example, with 1000 ms and 0.5 the room loads at 500 ms and the transition ends
			// at 1000 ms.
			if (!roomLoaded && elapsedTime >= transitionTime * closePoint) {
				roomLoaded = true;
				if (Globals.RestartLevelScore) {
					ScoreKeeper.RestartLevel();
					Globals.RestartLevelScore = false;
				}
				StateService.TransitionClosed(nextRoom);
			}
			else if (roomLoaded && elapsedTime >= transitionTime && nextRoom != Room.ExitGame) {
				owner.DrawSceneItem = false;
				StateService.TransitionState(GameState.InRoom);
			}
		}
	}
}
