/*
 * Checks game play through the host: a question's picture, blanks and tiles, placing letters and
 * checking answers, moving past a level's last question, removing tiles, coins, reset and volume.
 * Host.Play starts the app, sets the allowed level and presses Play, so each test begins at
 * question 0 of that level.
 */
using System.Collections.Generic;
using System.Linq;
using KpopQuiz.Core.Services;
using KpopQuiz.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Xunit;

namespace FruitsQuiz.Tests
{
	public class GameTests
	{
		/// <summary>
		/// Gives an answer's letters without spaces, sorted so tiles compare regardless of order.
		/// For example, "PASSION FRUIT" gives 12 letters.
		/// </summary>
		private static string[] letters(string answer)
		{
			return answer.Replace(" ", "").Select(c => c.ToString()).OrderBy(c => c).ToArray();
		}

		[Fact]
		public void AQuestionGivesThePictureBlanksAndSixteenTilesWithTheAnswersLetters()
		{
			var game = Host.Play();

			Assert.Equal("Level 1 - 1/25", game.LevelInfo);
			Assert.Equal("level1_1", game.GetDrawableString());
			// Removing each answer letter from a copy of the tiles checks that all ten WATERMELON
			// letters are there, repeats included, among the 16.
			Assert.Equal(16, game.ScrambledAnswer.Count);
			var tiles = game.ScrambledAnswer.ToList();
			Assert.All(letters("WATERMELON"), letter => Assert.True(tiles.Remove(letter)));
			// Ten blanks stand for ten letters, and the answer has no space, so EmptySpaces is 0.
			Assert.Equal("          ", game.UserAnswer);
			Assert.Equal(0, game.EmptySpaces);

			// Question 18 is the 19th picture, PASSION FRUIT: 12 letters with one space, giving
			// one empty space and a 12-character answer.
			game.QuestionNo = 18;
			Assert.Equal("level1_19", game.GetDrawableString());
			Assert.Equal(1, game.EmptySpaces);
			Assert.Equal(12, game.UserAnswer.Length);
		}

		[Fact]
		public void AnsweringPlacesEachLetterOnceAndChecksTheAnswer()
		{
			var game = Host.Play();
			// Loads the question's answer, which the letter methods below read.
			game.GetDrawableString();

			Assert.True(game.CheckLetterInAnswer("E"));
			// Each call returns the next free position of the letter. WATERMELON has E at 3 and 6,
			// so a third call gives -1 and the check turns false.
			Assert.Equal(3, game.GetLetterIndexInAnswer("E"));
			Assert.Equal(6, game.GetLetterIndexInAnswer("E"));
			Assert.Equal(-1, game.GetLetterIndexInAnswer("E"));
			Assert.False(game.CheckLetterInAnswer("E"));
			Assert.Equal(-1, game.GetLetterIndexInAnswer("Z"));

			// One wrong letter fails the check.
			game.UserAnswer = "WATERMELOM";
			Assert.False(game.CheckAnswer());
			game.UserAnswer = "WATERMELON";
			Assert.True(game.CheckAnswer());
			Assert.Equal("WATERMELON", game.CorrectAnswer);

			game.QuestionNo = 18;
			game.GetDrawableString();
			// The answer is typed without its space and still matches, while CorrectAnswer keeps
			// the space.
			game.UserAnswer = "PASSIONFRUIT";
			Assert.True(game.CheckAnswer());
			Assert.Equal("PASSION FRUIT", game.CorrectAnswer);
		}

		[Fact]
		public void PastTheLastQuestionTheNextLevelIsAllowedAndAfterTheLastLevelTheFirst()
		{
			var game = Host.Play();
			// Question 25 is past level 1's 25 pictures, so no picture is returned, the question
			// resets to 0 and level 2 is allowed.
			game.QuestionNo = 25;
			Assert.Null(game.GetDrawableString());
			Assert.Equal(0, game.QuestionNo);
			Assert.Equal(2, Mvx.Resolve<IGameSettings>().AllowedLevelSetting);

			// Level 5 has 16 pictures and is the last level, so going past it wraps the allowed
			// level to 1.
			game = Host.Play(5);
			game.QuestionNo = 15;
			Assert.Equal("level5_16", game.GetDrawableString());
			game.QuestionNo = 16;
			Assert.Null(game.GetDrawableString());
			Assert.Equal(1, Mvx.Resolve<IGameSettings>().AllowedLevelSetting);

			// Finishing level 1 while level 3 is allowed leaves the allowed level at 3 rather than
			// lowering it.
			game = Host.Play(3);
			game.Init(new GameViewModel.Parameters { Level = 1 });
			game.QuestionNo = 25;
			Assert.Null(game.GetDrawableString());
			Assert.Equal(3, Mvx.Resolve<IGameSettings>().AllowedLevelSetting);
		}

		[Fact]
		public void RemoveLettersKeepsExactlyTheAnswersLetters()
		{
			var game = Host.Play();
			game.QuestionNo = 18;
			game.GetDrawableString();

			// The tiles that HideTextView leaves visible must be exactly the answer's letters,
			// counted with repeats.
			var kept = game.ScrambledAnswer.Where(tile => !game.HideTextView(tile)).OrderBy(tile => tile);
			Assert.Equal(letters("PASSION FRUIT"), kept);
		}

		[Fact]
		public void TotalCoinsAddsPurchasedCoinsAndAnnouncesTheChange()
		{
			var game = Host.Play();
			var changed = new List<string>();
			game.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

			// Bought coins add to the user's coins in TotalCoins, and setting them also raises a
			// change for TotalCoins.
			game.PurchasedCoins = 400;

			Assert.Equal(Mvx.Resolve<IGameHelper>().InitCoins + 400, game.TotalCoins);
			Assert.Contains("TotalCoins", changed);
		}

		[Fact]
		public void ResetBringsBackTheStartAndClosesTheGame()
		{
			var game = Host.Play(3);
			// Coins and question are changed first so that Reset has something to undo.
			game.UserCoins = 5;
			game.QuestionNo = 7;

			game.Reset();

			Assert.Equal(Mvx.Resolve<IGameHelper>().InitCoins, game.UserCoins);
			Assert.Equal(1, Mvx.Resolve<IGameSettings>().AllowedLevelSetting);
			Assert.Equal(0, game.QuestionNo);
			// Reset also closes the game, leaving the start screen on top.
			Assert.IsType<StartViewModel>(Mvx.Resolve<MvxAndroidViewPresenter>().Top);
		}

		[Fact]
		public void SoundVolumeIsKeptAsAFraction()
		{
			var game = Host.Play();

			// The view model takes a percent and stores 0.4 in settings, which reads back as 40.
			game.SoundVolume = 40;

			Assert.Equal(0.4f, Mvx.Resolve<IGameSettings>().SoundVolumeSetting);
			Assert.Equal(40, game.SoundVolume);
		}
	}
}
