/*
 * Holds two public int ids, and its only constructor needs both values.
 */
namespace HotFix_XXGame.models.vo
{
    public class FlySkillData
    {
        public int myID, tragetID;
        public FlySkillData(int myID, int tragetID)
        {
            this.myID = myID;
            this.tragetID = tragetID;
        }
    }
}
