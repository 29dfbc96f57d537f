/*
 * Level layout and coin amounts that the core game reads. In GameHelperService, the level members
 * come from the answers' picture names, where GetLevelName gives the "levelN_" prefix that
 * GetLevelImageCount matches.
 */
namespace KpopQuiz.Core.Services
{
    public interface IGameHelper
    {
        int TotalLevels { get; }
        string GetLevelName(int level);
        int GetLevelImageCount(int level);

        int InitCoins { get; }
        int ExposeALetterCoins { get; }
        int RemoveLettersCoins { get; }
        int SolveQuestionCoins { get; }
        int AwardedCoins { get; }
        int FreeCoins { get; }
        int FreeCoinsDuration { get; }
        int FreeCoinsForShare { get; }
        int VungleRewardAmount { get; }
        string VungleDuration { get; }
        int CoinsForSale1 { get; }
        int CoinsForSale2 { get; }
        int CoinsForSale3 { get; }
        int CoinsForSale4 { get; }
        int CoinsForSale5 { get; }
        int CoinsForSale6 { get; }
    }
}
