/*
 * The player's progress and preferences, which view models read and write, with sound volume kept
 * as a fraction.
 */
namespace KpopQuiz.Core.Services
{
    public interface IGameSettings
    {
        int UserCoinsSetting { get; set; }
        int PurchasedCoinsSetting { get; set; }
        int ShareCountSetting { get; set; }
        bool IsFreeCoinsSetting { get; set; }
        float SoundVolumeSetting { get; set; }
        int QuestionNoSetting { get; set; }
        int AllowedLevelSetting { get; set; }
    }
}
