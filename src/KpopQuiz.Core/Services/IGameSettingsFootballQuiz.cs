namespace KpopQuiz.Core.Services
{
    /// <summary>
    /// Settings of a quiz on the same core that keeps a question number for each level.
    /// </summary>
    public interface IGameSettingsFootballQuiz : IGameSettings
    {
        /// <summary>
        /// GameViewModel picks one of these by Level. Levels outside 1 to 7 read as 0, and writes
        /// to them are dropped.
        /// </summary>
        int Level1QNoSetting { get; set; }
        int Level2QNoSetting { get; set; }
        int Level3QNoSetting { get; set; }
        int Level4QNoSetting { get; set; }
        int Level5QNoSetting { get; set; }
        int Level6QNoSetting { get; set; }
        int Level7QNoSetting { get; set; }
    }
}
