/*
 * Lists question texts, info texts by key, and a text view count.
 */
using System.Collections.Generic;

namespace KpopQuiz.Core.Services
{
    public interface IQuestions
    {
        List<string> AllQuestions { get; }
        Dictionary<string, string> AllInfo { get; }
        int TextViewCount { get; }
    }
}
