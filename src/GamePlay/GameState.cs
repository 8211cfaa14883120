namespace GALDETRO.GamePlay {
    /// <summary>
    /// Playing comes first, so a new session is Playing without anything setting it.
    /// </summary>
    public enum GameState {
        Playing,
        Paused,
        Over,
        Stopped
    }
}
