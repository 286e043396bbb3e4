namespace NinjaGuardian
{
    /// <summary>
    /// Mode the game runs in: inside a room, paused, or moving between rooms.
    /// </summary>
    public enum GameState
    {
        InRoom,
        Paused,
        RoomTransition
    }
}
