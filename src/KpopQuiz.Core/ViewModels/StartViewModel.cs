/*
 * The start screen. Play opens the game at the highest level the settings allow, and About opens
 * the about screen.
 */
using KpopQuiz.Core.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace KpopQuiz.Core.ViewModels
{
    public class StartViewModel : MvxViewModel
    {
        IGameSettings settings;
        public StartViewModel()
        {
            settings = Mvx.Resolve<IGameSettings>();
            Play  = new MvxCommand(PlayExec);
            About = new MvxCommand(AboutExec);
        }

        public IMvxCommand Play { get; protected set; }
        protected void PlayExec()
        {
            // The level is read at each press, so a level raised after construction is used.
            ShowViewModel<GameViewModel>(new GameViewModel.Parameters { Level = settings.AllowedLevelSetting });
        }

        public IMvxCommand About { get; protected set; }
        protected void AboutExec()
        {
            ShowViewModel<AboutViewModel>();
        }
    }
}
