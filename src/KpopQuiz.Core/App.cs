/*
 * Sets up the MvvmCross core: every creatable type whose name ends in "Service" is registered
 * lazily as a singleton under its interfaces, and StartViewModel opens first.
 */
using KpopQuiz.Core.Services;
using KpopQuiz.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.IoC;

namespace KpopQuiz.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // register services
            CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();

            RegisterAppStart<StartViewModel>();
        }
    }
}
