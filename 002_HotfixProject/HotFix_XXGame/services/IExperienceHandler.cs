/*
 * Three parameterless callbacks a UI implements for start, refresh and end notifications.
 */
namespace HotFix_XXGame.services
{
    public interface IExperienceHandler
    {
        void refreshHandler();
        void startHandler();
        void endHandler();
    }
}
