/*
 * Receiver asked to show information for the NPC with the given integer id.
 */
namespace HotFix_XXGame.services
{
    public interface IDialogNpcInfoHandler
    {
        void ShowNpcInfo(int npcId);
    }
}
