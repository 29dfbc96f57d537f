/*
 * Runs one level of a picture quiz. Init takes the level number, looks up that level's name and
 * collects the accepted-answer lists whose keys contain it. GetQuestion or GetDrawableString then
 * loads the question at the saved QuestionNo, builds a scrambled letter pool and a blank user
 * answer, and unlocks the next level once this one is exhausted. As letters are tapped, the view
 * calls GetLetterIndexInAnswer, HideTextView and CheckAnswer. Coins, volume, share count and
 * progress go through the injected settings service, while per-question state lives in notifying
 * properties.
 */
using KpopQuiz.Core.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace KpopQuiz.Core.ViewModels
{
    public class GameViewModel : MvxViewModel
    {
        /// <summary>
        /// Services are resolved in the constructor. Several members test them with "as" against
        /// richer interfaces, and behaviour switches on whether those casts succeed.
        /// </summary>
        IGameSettings settings;
        IAnswers answers;
        IGameHelper gameHelper;
        /// <summary>
        /// Backing field for LevelAnswers: one entry per question of the level, each a list of
        /// accepted spellings whose first item is the one used to build the letter pool and blank
        /// answer.
        /// </summary>
        private List<List<string>> levelAnswers;

        /// <summary>
        /// Navigation parameters that MvvmCross hands to Init; Level selects the level for every
        /// level-dependent lookup that follows.
        /// </summary>
        public class Parameters
        {
            public int Level { get; set; }
            public bool IsFromCorrect { get; set; }
        }

        public GameViewModel()
        {
            settings = Mvx.Resolve<IGameSettings>();
            answers = Mvx.Resolve<IAnswers>();
            gameHelper = Mvx.Resolve<IGameHelper>();
        }

        #region Initialization

        /// <summary>
        /// Order matters here. Level is set first because CurrentLevelName, QuestionNo and
        /// GetLevelImageCount all depend on it, and the level name must be set before
        /// setLevelAnswers filters by it.
        /// </summary>
        public void Init(Parameters parameters)
        {
            Level = parameters.Level;
            CurrentLevelName = gameHelper.GetLevelName(Level);
            setLevelAnswers();
            IsHintClicked = false;
        }
        #endregion // Init

        #region Properties

        #region Settings

        /// <summary>
        /// Setting either coin property also raises TotalCoins, because TotalCoins is computed from
        /// both and has no setter of its own.
        /// </summary>
        public int UserCoins
        {
            get
            {
                return settings.UserCoinsSetting;
            }
            set
            {
                settings.UserCoinsSetting = value;
                RaisePropertyChanged(() => UserCoins);
                RaisePropertyChanged(() => TotalCoins);
            }
        }

        

        /// <summary>
        /// QuestionNo is zero-based, so it is shown plus one: level 2 at QuestionNo 3 with 20
        /// answers reads "Level 2 - 4/20". Reading it needs LevelAnswers, which Init fills.
        /// </summary>
        public string LevelInfo
        {
            get
            {
                return string.Format("Level {0} - {1}/{2}", Level.ToString(), (QuestionNo + 1).ToString(), LevelAnswers.Count.ToString());
            }
        }

        public int TotalCoins
        {
            get
            {
                return UserCoins + PurchasedCoins;
            }
        }

        public int PurchasedCoins
        {
            get
            {
                return settings.PurchasedCoinsSetting;
            }
            set
            {
                settings.PurchasedCoinsSetting = value;
                RaisePropertyChanged(() => PurchasedCoins);
                RaisePropertyChanged(() => TotalCoins);
            }
        }

        public int ExposeALetterCoins
        {
            get
            {
                return gameHelper.ExposeALetterCoins;
            }
        }

        public int VungleRewardAmount
        {
            get
            {
                return gameHelper.VungleRewardAmount;
            }
        }

        public string VungleDuration
        {
            get
            {
                return gameHelper.VungleDuration;
            }
        }

        /// <summary>
        /// Only a game helper that also implements IGameHelperEmojiMelayu supplies this cost; any
        /// other helper yields 0.
        /// </summary>
        public int ShowInfoCoins
        {
            get
            {
                IGameHelperEmojiMelayu _GameHelper = gameHelper as IGameHelperEmojiMelayu;
                if (_GameHelper != null)
                    return _GameHelper.ShowInfoCoins;
                else
                    return 0;
            }
        }

        public int RemoveLettersCoins
        {
            get
            {
                return gameHelper.RemoveLettersCoins;
            }
        }

        public int SolveQuestionCoins
        {
            get
            {
                return gameHelper.SolveQuestionCoins;
            }
        }
        public int AwardedCoins
        {
            get
            {
                return gameHelper.AwardedCoins;
            }
        }
        public string AwardedCoinsString
        {
            get
            {
                return string.Format("+ {0}", gameHelper.AwardedCoins);
            }
        }
        public int FreeCoins
        {
            get
            {
                return gameHelper.FreeCoins;
            }
        }
        public int FreeCoinsMinutes
        {
            get
            {
                return gameHelper.FreeCoinsDuration;
            }
        }
        public int CoinsForSale1
        {
            get
            {
                return gameHelper.CoinsForSale1;
            }
        }
        public int CoinsForSale2
        {
            get
            {
                return gameHelper.CoinsForSale2;
            }
        }
        public int CoinsForSale3
        {
            get
            {
                return gameHelper.CoinsForSale3;
            }
        }
        public int CoinsForSale4
        {
            get
            {
                return gameHelper.CoinsForSale4;
            }
        }
        public int CoinsForSale5
        {
            get
            {
                return gameHelper.CoinsForSale5;
            }
        }
        public int CoinsForSale6
        {
            get
            {
                return gameHelper.CoinsForSale6;
            }
        }
        public int FreeCoinsForShare
        {
            get
            {
                return gameHelper.FreeCoinsForShare;
            }
        }

        public int ShareCountSetting
        {
            get
            {
                return settings.ShareCountSetting;
            }
            set
            {
                settings.ShareCountSetting = value;
                RaisePropertyChanged(() => ShareCountSetting);
            }
        }

        public bool IsFreeCoinsButtonClicked
        {
            get
            {
                return settings.IsFreeCoinsSetting;
            }
            set
            {
                settings.IsFreeCoinsSetting = value;
                RaisePropertyChanged(() => IsFreeCoinsButtonClicked);
            }
        }

        /// <summary>
        /// The setting holds a float fraction while the view binds an integer percent: 0.75 reads
        /// as 75, and writing 50 stores 0.5. Because the cast truncates, a write is skipped only
        /// when the stored value already truncates to the same percent.
        /// </summary>
        public int SoundVolume
        {
            set
            {
                if ((int)(settings.SoundVolumeSetting * 100) != value)
                {
                    settings.SoundVolumeSetting = value / 100.0f;
                    RaisePropertyChanged(() => SoundVolume);
                }
            }
            get
            {
                return (int)(settings.SoundVolumeSetting * 100);
            }
        }
        #endregion


        /// <summary>
        /// Keeps every answer list whose key contains the level name as a substring, in AllAnswers
        /// enumeration order. The inner lists are the same objects held by AllAnswers, and the
        /// reference lookups in GetInfo and GetDrawableString rely on that.
        /// </summary>
        private void setLevelAnswers()
        {
            LevelAnswers = answers.AllAnswers.Where(x => x.Key.Contains(CurrentLevelName)).Select(x => x.Value).ToList();
        }

        public List<List<string>> LevelAnswers
        {
            get
            {
                return levelAnswers;
            }
            set
            {
                levelAnswers = value;
                RaisePropertyChanged(() => LevelAnswers);
            }
        }

        private string currentLevelName;
        public string CurrentLevelName
        {
            get { return currentLevelName; }
            set
            {
                if (currentLevelName != value)
                {
                    currentLevelName = value;
                    RaisePropertyChanged(() => CurrentLevelName);
                }
            }
        }

        private string currentFileName;
        public string CurrentFileName
        {
            get
            {
                return currentFileName;
            }
            set
            {
                currentFileName = value;
                RaisePropertyChanged(() => CurrentFileName);
            }
        }

        /// <summary>
        /// Progress within the level. With IGameSettingsFootballQuiz, each of levels 1 to 7 keeps
        /// its own saved counter, and any other level reads 0 and stores nothing. Otherwise a
        /// single shared setting is used, so its value carries across levels.
        /// </summary>
        public int QuestionNo
        {
            set
            {
                // The per-level branch raises notifications on every set, including an unchanged
                // value; the shared branch raises them only when the value changes.
                IGameSettingsFootballQuiz _gameSettings = settings as IGameSettingsFootballQuiz;
                if (_gameSettings != null)
                {
                    switch(Level)
                    {
                        case 1:
                            _gameSettings.Level1QNoSetting = value;
                            break;
                        case 2:
                            _gameSettings.Level2QNoSetting = value;
                            break;
                        case 3:
                            _gameSettings.Level3QNoSetting = value;
                            break;
                        case 4:
                            _gameSettings.Level4QNoSetting = value;
                            break;
                        case 5:
                            _gameSettings.Level5QNoSetting = value;
                            break;
                        case 6:
                            _gameSettings.Level6QNoSetting = value;
                            break;
                        case 7:
                            _gameSettings.Level7QNoSetting = value;
                            break;
                    }
                    RaisePropertyChanged(() => QuestionNo);
                    RaisePropertyChanged(() => LevelInfo);
                }
                else
                {
                    if (settings.QuestionNoSetting != value)
                    {
                        settings.QuestionNoSetting = value;
                        RaisePropertyChanged(() => QuestionNo);
                        RaisePropertyChanged(() => LevelInfo);
                    }
                }
            }
            get
            {
                IGameSettingsFootballQuiz _gameSettings = settings as IGameSettingsFootballQuiz;
                if (_gameSettings != null)
                {
                    switch (Level)
                    {
                        case 1:
                            return _gameSettings.Level1QNoSetting;
                        case 2:
                            return _gameSettings.Level2QNoSetting;
                        case 3:
                            return _gameSettings.Level3QNoSetting;
                        case 4:
                            return _gameSettings.Level4QNoSetting;
                        case 5:
                            return _gameSettings.Level5QNoSetting;
                        case 6:
                            return _gameSettings.Level6QNoSetting;
                        case 7:
                            return _gameSettings.Level7QNoSetting;
                    }
                    return 0;
                }
                else
                {
                    return settings.QuestionNoSetting;
                }
            }
        }

        public int TotalLevel
        {
            get
            {
                return gameHelper.TotalLevels;
            }
        }

        private int level;
        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
                RaisePropertyChanged(() => Level);
            }
        }

        /// <summary>
        /// Count of spaces in the first spelling. scramble adds to it and resetForNextImage zeroes
        /// it.
        /// </summary>
        private int emptySpaces;
        public int EmptySpaces
        {
            set
            {
                if (emptySpaces != value)
                {
                    emptySpaces = value;
                    RaisePropertyChanged(() => EmptySpaces);
                }
            }
            get 
            { 
                return emptySpaces; 
            }
        }

        private List<string> scrambledAnswer = new List<string>();
        /// <summary>
        /// These setters compare references, so assigning a new list raises a notification even if
        /// it holds the same letters, while changing the current list in place raises none.
        /// </summary>
        public List<string> ScrambledAnswer
        {
            get
            {
                return scrambledAnswer;
            }
            set
            {
                if (scrambledAnswer != value)
                {
                    scrambledAnswer = value;
                    RaisePropertyChanged(() => ScrambledAnswer);
                }
            }
        }

        private string correctAnswer;
        public string CorrectAnswer
        {
            set
            {
                if (correctAnswer != value)
                {
                    correctAnswer = value;
                    RaisePropertyChanged(() => CorrectAnswer);
                }
            }
            get
            {
                return correctAnswer;
            }
        }

        private List<string> currentAnswer = new List<string>();
        public List<string> CurrentAnswer
        {
            get
            {
                return currentAnswer;
            }
            set
            {
                if (currentAnswer != value)
                {
                    currentAnswer = value;
                    RaisePropertyChanged(() => CurrentAnswer);
                }
            }
        }

        private bool lettersRemoved;
        public bool LettersRemoved
        {
            get
            {
                return lettersRemoved;
            }
            set
            {
                if (lettersRemoved != value)
                {
                    lettersRemoved = value;
                    RaisePropertyChanged(() => LettersRemoved);
                }
            }
        }

        private bool isWrongAnswer;
        public bool IsWrongAnswer
        {
            get
            {
                return isWrongAnswer;
            }
            set
            {
                if (isWrongAnswer != value)
                {
                    isWrongAnswer = value;
                    RaisePropertyChanged(() => IsWrongAnswer);
                }
            }
        }

        private bool isHintClicked;
        public bool IsHintClicked
        {
            get
            {
                return isHintClicked;
            }
            set
            {
                if (isHintClicked != value)
                {
                    isHintClicked = value;
                    RaisePropertyChanged(() => IsHintClicked);
                }
            }
        }

        /// <summary>
        /// Letters of the answer, without spaces, that have not yet been placed.
        /// GetLetterIndexInAnswer blanks each letter as it is used, so duplicate letters map to
        /// successive positions.
        /// </summary>
        private string answerExcludingExposed;
        public string AnswerExcludingExposed
        {
            get
            {
                return answerExcludingExposed;
            }
            set
            {
                if (answerExcludingExposed != value)
                {
                    answerExcludingExposed = value;
                    RaisePropertyChanged(() => AnswerExcludingExposed);
                }
            }
        }

        /// <summary>
        /// A separate copy of the same letters, consumed by HideTextView, so hiding letter buttons
        /// and placing letters do not use up each other's letters.
        /// </summary>
        private string answerRemoveLetters;
        public string AnswerRemoveLetters
        {
            get { return answerRemoveLetters; }
            set
            {
                if (answerRemoveLetters != value)
                {
                    answerRemoveLetters = value;
                    RaisePropertyChanged(() => AnswerRemoveLetters);
                }
            }
        }

        /// <summary>
        /// GetQuestion sets this to spaces matching the answer's length; CheckAnswer compares it to
        /// an accepted spelling with its spaces removed.
        /// </summary>
        private string userAnswer;
        public string UserAnswer
        {
            get
            {
                return userAnswer;
            }
            set
            {
                if (userAnswer != value)
                {
                    userAnswer = value;
                    RaisePropertyChanged(() => UserAnswer);
                }
            }
        }


        #endregion //Properties

        #region Logic

        /// <summary>
        /// Turns the level and the position within it into an index over all questions. It adds the
        /// image counts of levels 0 through Level-1 and then QuestionNo: at Level 2, with counts 0
        /// and 20 for levels 0 and 1 and QuestionNo 3, the index is 23.
        /// </summary>
        private int getQuestionIndex()
        {
            int index = 0;
            for (int i = 0; i < Level; i++)
            {
                index += gameHelper.GetLevelImageCount(i);
            }
            index += QuestionNo;
            return index;
        }

        /// <summary>
        /// Finds the file key whose answer list is the very same object as the current question's
        /// list, since List == compares references. It then returns that key's entry from AllInfo,
        /// or null when answers is not an IQuestions or nothing matches.
        /// </summary>
        public string GetInfo()
        {
            IQuestions questions = answers as IQuestions;
            string sInfo=null;
            if (questions != null)
            {
                var fileName = answers.AllAnswers.FirstOrDefault(x => x.Value == LevelAnswers[QuestionNo]).Key;
                sInfo = questions.AllInfo.FirstOrDefault(x => x.Key == fileName).Value;
            }
            return sInfo;
        }

        /// <summary>
        /// Loads the current question for the IQuestions variant, or closes out the level once
        /// QuestionNo has reached its image count.
        /// </summary>
        public string GetQuestion()
        {
            int question = QuestionNo;
            if (question < GetLevelImageCount)
            {
                // Clears the previous question's state first; EmptySpaces must start at zero
                // because scramble adds to it.
                resetForNextImage();
                IQuestions questions = answers as IQuestions;
                if (questions != null)
                {
                    // The image comes from the global question list through getQuestionIndex. When
                    // answers is not IQuestions, none of this runs and the previous
                    // CurrentFileName is returned.
                    CurrentFileName = questions.AllQuestions[getQuestionIndex()];
                    // The first accepted spelling is split on spaces and joined back without them:
                    // "RED VELVET" gives the words RED and VELVET, AnswerExcludingExposed
                    // "REDVELVET" and a UserAnswer of nine spaces.
                    CurrentAnswer = LevelAnswers[question][0].Split(' ').ToList();
                    AnswerExcludingExposed = string.Join("", CurrentAnswer);
                    AnswerRemoveLetters = AnswerExcludingExposed;
                    ScrambledAnswer = scramble(LevelAnswers[question]);
                    UserAnswer = new string(' ', AnswerExcludingExposed.Length);
                }
                return CurrentFileName;
            }
            else
            {
                // The level is done, so progress restarts. The next level is unlocked only when
                // this was the highest allowed one, and going past TotalLevel wraps the unlock
                // back to 1: finishing level 3 of 3 sets it to 4 and then 1. Null tells the caller
                // there is no question.
                QuestionNo = 0;

                if (Level == settings.AllowedLevelSetting)
                    settings.AllowedLevelSetting++;

                if (settings.AllowedLevelSetting > TotalLevel)
                {
                    settings.AllowedLevelSetting = 1;
                }

                return null;
            }
        }

        /// <summary>
        /// Same flow as GetQuestion, but the file name is the AllAnswers key whose value is the
        /// current answer list itself, found by reference, so it needs neither IQuestions nor the
        /// global index.
        /// </summary>
        public string GetDrawableString()
        {
            int question = QuestionNo;
            if (question < GetLevelImageCount)
            {
                resetForNextImage();
                Mvx.Trace("Question No {0}, Answer {1}", question, LevelAnswers[question][0]);
                CurrentFileName = answers.AllAnswers.FirstOrDefault(x => x.Value == LevelAnswers[question]).Key;
                CurrentAnswer = LevelAnswers[question][0].Split(' ').ToList();
                AnswerExcludingExposed = string.Join("", CurrentAnswer);
                AnswerRemoveLetters = AnswerExcludingExposed;
                ScrambledAnswer = scramble(LevelAnswers[question]);
                UserAnswer = new string(' ', AnswerExcludingExposed.Length);
                return CurrentFileName;
            }
            else
            {
                QuestionNo = 0;

                if (Level == settings.AllowedLevelSetting)
                    settings.AllowedLevelSetting++;

                if (settings.AllowedLevelSetting > TotalLevel)
                {
                    settings.AllowedLevelSetting = 1;
                }

                return null;
            }
        }

        /// <summary>
        /// Restores the starting coin balance and the first-level unlock and leaves PurchasedCoins
        /// untouched. It then clears QuestionNo, which in the per-level variant clears only the
        /// current Level's counter, and closes.
        /// </summary>
        public void Reset()
        {
            UserCoins = gameHelper.InitCoins;
            settings.AllowedLevelSetting = 1;
            QuestionNo = 0;
            Back();
        }

        public void Back()
        {
            Close(this);
        }

        /// <summary>
        /// hides the TextView(EditText) if the character maches then returns false
        /// </summary>
        public bool HideTextView(string letter)
        {
            // Blanks only the first occurrence, so repeated letters are removed one per call: with
            // "EXO" and "X" the string becomes "E O" and false is returned, while true means the
            // letter was not found. Convert.ToChar throws unless letter is exactly one character.
            if (AnswerRemoveLetters.Contains(letter))
            {
                char nextLetter = Convert.ToChar(letter);
                int index = Array.IndexOf(AnswerRemoveLetters.ToCharArray(), nextLetter);
                StringBuilder myString = new StringBuilder(AnswerRemoveLetters);
                myString[index] = ' ';
                AnswerRemoveLetters = myString.ToString();
                Mvx.Trace("AnswerRemoveLetters: {0}", AnswerRemoveLetters);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Looks only at letters not yet used by GetLetterIndexInAnswer, so it turns false once
        /// every occurrence of the letter has been placed.
        /// </summary>
        public bool CheckLetterInAnswer(string letter)
        {
            if (AnswerExcludingExposed.Contains(letter))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// finds the index of an answers that equals letter param,
        /// after found it will be proceeded to convert the found index to empty space
        /// to avoid "double counting" situation
        /// </summary>
        /// <returns>the index of the answer with matching the letter param</returns>
        public int GetLetterIndexInAnswer(string letter)
        {
            // Convert.ToChar runs before the Contains check, so the input must be exactly one
            // character. With "BLACKPINK", "K" returns 4 and leaves "BLAC PINK", so the next "K"
            // returns 8.
            char nextLetter = Convert.ToChar(letter);
            if(AnswerExcludingExposed.Contains(letter))
            {
                int index = Array.IndexOf(AnswerExcludingExposed.ToCharArray(), nextLetter);
                StringBuilder myString = new StringBuilder(AnswerExcludingExposed);
                myString[index] = ' ';
                AnswerExcludingExposed = myString.ToString();
                return index;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// UserAnswer must equal one accepted spelling with its spaces removed. On a match,
        /// CorrectAnswer lists every accepted spelling joined by ", " for display.
        /// </summary>
        public bool CheckAnswer()
        {
            List<string> resultAnswer = LevelAnswers[QuestionNo];
            foreach(var res in resultAnswer)
            {
                if (UserAnswer == res.Replace(" ", ""))
                {
                    CorrectAnswer = string.Join(", ", resultAnswer);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One Random instance per view model, reused so successive padding letters come from a
        /// single sequence.
        /// </summary>
        private Random rand = new Random();
        /// <summary>
        /// Builds the letter pool in three steps. First come extra letters from alternate
        /// spellings, then the first spelling's non-space letters, with each space counted in
        /// EmptySpaces. Last comes random A-Z padding up to the text-view count, which is 16 unless
        /// answers is IQuestions. A pool already over that count is not trimmed.
        /// </summary>
        private List<string> scramble(List<string> answer)
        {
            int count = 16;
            IQuestions questions = answers as IQuestions;
            if (questions != null)
            {
                count = questions.TextViewCount;
            }

            List<Char> allAnswer = new List<char>();
            Char[] firstAnswer = answer[0].ToCharArray();

            // parse the remaining answer if there were
            for (int i = 1; i < answer.Count; i++)
            {
                // Characters are compared by position with the first spelling, and only those that
                // differ or lie past its end join the pool: against "BTS", "BTX" adds X and "BTSS"
                // adds the final S.
                int j = 0;
                foreach (var li in answer[i].ToCharArray())
                {
                    if (j >= answer[0].Length || answer[0][j] != li)
                    {
                        allAnswer.Add(li);
                    }
                    j++;
                }
            }

            var tempAnswer = new List<string>();
            for (int i = 0; i < firstAnswer.Length; i++)
            {
                string a = firstAnswer[i].ToString();
                if (a != " ")
                {
                    tempAnswer.Add(a);
                }
                else
                {
                    EmptySpaces = EmptySpaces + 1;
                }
            }

            foreach (Char c in allAnswer)
            {
                tempAnswer.Add(c.ToString());
            }

            // Padding only fills up, so the pool size is the larger of count and the letters
            // already gathered.
            while (tempAnswer.Count < count)
            {
                tempAnswer.Add(getLetter());
            }

            tempAnswer.Shuffle();

            return tempAnswer;
        }

        private string getLetter()
        {
            string allLetter = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int i = rand.Next(0, allLetter.Length);
            return allLetter[i].ToString();
        }

        /// <summary>
        /// Clear empties the current lists in place without a change notification; the caller then
        /// assigns fresh lists. CurrentFileName is not reset here.
        /// </summary>
        private void resetForNextImage()
        {
            EmptySpaces = 0;
            UserAnswer = null;
            CurrentAnswer.Clear();
            ScrambledAnswer.Clear();
            LettersRemoved = false;
        }
        #endregion //Logic

        /// <summary>
        /// Number of questions in the current Level. GetQuestion and GetDrawableString compare
        /// QuestionNo against it to detect the end of the level.
        /// </summary>
        public int GetLevelImageCount
        {
            get
            {
                return gameHelper.GetLevelImageCount(Level);
            }
        }
    }
}
