/*
 * Has MvvmCross setup load the Visibility plugin through its PluginLoader.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Visibility;

namespace FruitsQuiz.Droid.Bootstrap
{
    public class VisibilityPluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
