namespace GALDETRO.Pooling {
    /// <summary>
    /// State that a pooled object saves once and restores each time it is reused.
    /// </summary>
    public interface IResettable {
        void SaveCurrentState();
        void ResetToLastSavedState();
    }
}
