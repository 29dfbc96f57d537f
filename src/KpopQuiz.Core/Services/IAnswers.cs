using System.Collections.Generic;

namespace KpopQuiz.Core.Services
{
    /// <summary>
    /// The first entry of each list builds the letter board. Every entry is accepted by
    /// CheckAnswer.
    /// </summary>
    public interface IAnswers
    {
        /// <summary>
        /// The answers of each picture, keyed by the picture's name "levelN_M".
        /// </summary>
        Dictionary<string, List<string>> AllAnswers { get; }
    }
}
