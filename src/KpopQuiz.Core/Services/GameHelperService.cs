/*
 * Answers game-wide questions about levels and coin amounts. Level facts are derived from the
 * picture names that key IAnswers.AllAnswers. That service is resolved once in the constructor, so
 * IAnswers must be registered before this helper is first built. The coin amounts are fixed
 * numbers.
 */
using System.Linq;
using MvvmCross.Platform;

namespace KpopQuiz.Core.Services
{
    public class GameHelperService : IGameHelper
    {
        IAnswers answers;

        public GameHelperService()
        {
            answers = Mvx.Resolve<IAnswers>();
        }

        #region Levels

        public int TotalLevels
        {
            // Counts the distinct prefixes before the first underscore, so keys level1_1, level1_2
            // and level2_1 give level1 and level2, which is 2. A key with no underscore makes
            // IndexOf return -1 and Substring throw.
            get { return answers.AllAnswers.Keys.Select(x => x.Substring(0, x.IndexOf('_'))).Distinct().Count(); }
        }

        /// <summary>
        /// the prefix of the level's picture names "levelN_M"
        /// </summary>
        public string GetLevelName(int level)
        {
            return string.Format("level{0}_", level);
        }

        public int GetLevelImageCount(int level)
        {
            // Matches the prefix with its trailing underscore, so level 1 counts level1_5 but not
            // level10_5.
            return answers.AllAnswers.Keys.Count(x => x.StartsWith(GetLevelName(level)));
        }

        #endregion

        #region Coins

        /// <summary>
        /// InitCoins also seeds GameSettingsService.UserCoinsSetting.
        /// </summary>
        public int InitCoins { get { return 200; } }
        public int ExposeALetterCoins { get { return 30; } }
        public int RemoveLettersCoins { get { return 60; } }
        public int SolveQuestionCoins { get { return 120; } }
        public int AwardedCoins { get { return 4; } }
        public int FreeCoins { get { return 20; } }
        public int FreeCoinsDuration { get { return 30; } }
        public int FreeCoinsForShare { get { return 50; } }
        public int VungleRewardAmount { get { return 25; } }
        public string VungleDuration { get { return "30"; } }
        public int CoinsForSale1 { get { return 400; } }
        public int CoinsForSale2 { get { return 1000; } }
        public int CoinsForSale3 { get { return 2500; } }
        public int CoinsForSale4 { get { return 6000; } }
        public int CoinsForSale5 { get { return 15000; } }
        public int CoinsForSale6 { get { return 40000; } }

        #endregion
    }
}
