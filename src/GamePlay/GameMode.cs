namespace GALDETRO.GamePlay {
    public enum GameMode {
        Tutorial,
        Story,
        Endless,
        Test
    }
}
