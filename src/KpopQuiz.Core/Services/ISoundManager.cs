/*
 * Lets the core play a sound by name without platform code.
 */
namespace KpopQuiz.Core.Services
{
    public interface ISoundManager
    {
        void PlaySound(string name);
    }
}
