namespace GALDETRO.GamePlay {
    public enum ExplosionKind {
        Common,
        Fire,
        Water
    }
}
