/*
 * Keeps the player's settings in memory for the run. They start at the helper's initial coins,
 * level 1, question 0 and full volume.
 */
using MvvmCross.Platform;

namespace KpopQuiz.Core.Services
{
    public class GameSettingsService : IGameSettings
    {
        public GameSettingsService()
        {
            // IGameHelper must be registered before the settings are first resolved.
            UserCoinsSetting = Mvx.Resolve<IGameHelper>().InitCoins;
            AllowedLevelSetting = 1;
            QuestionNoSetting = 0;
            SoundVolumeSetting = 1.0f;
        }

        public int UserCoinsSetting { get; set; }
        /// <summary>
        /// These are left at zero or false until set.
        /// </summary>
        public int PurchasedCoinsSetting { get; set; }
        public int ShareCountSetting { get; set; }
        public bool IsFreeCoinsSetting { get; set; }
        public float SoundVolumeSetting { get; set; }
        public int QuestionNoSetting { get; set; }
        public int AllowedLevelSetting { get; set; }
    }
}
