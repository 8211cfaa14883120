namespace GALDETRO.GamePlay.Player {
    /// <summary>
    /// What an InteractiveItem reports when the player touches it; None reports nothing.
    /// </summary>
    public enum PlayerCollisionEvent {
        None,
        HitCoin,
        HitDeadlyObstacle,
        HitSemiDeadlyObstacle
    }
}
