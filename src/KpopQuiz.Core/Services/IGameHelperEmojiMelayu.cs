namespace KpopQuiz.Core.Services
{
    /// <summary>
    /// Helper of a quiz on the same core that sells a look at the picture's info.
    /// </summary>
    public interface IGameHelperEmojiMelayu : IGameHelper
    {
        /// <summary>
        /// GameViewModel reads this through a cast and reports 0 for helpers without it.
        /// </summary>
        int ShowInfoCoins { get; }
    }
}
