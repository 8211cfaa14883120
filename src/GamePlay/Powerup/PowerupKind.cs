namespace GALDETRO.GamePlay.Powerup
{
    /// <summary>
    /// One kind per stone controller.
    /// </summary>
    public enum PowerupKind
    {
        Water,
        Wind,
        Thunder,
        Sand
    }
}
