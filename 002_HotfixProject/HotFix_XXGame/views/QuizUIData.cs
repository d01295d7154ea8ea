/*
 * Bundles a card index, activity id and end time, passed together to the constructor.
 */
namespace HotFix_XXGame.views
{
  public class QuizUIData
  {
    public int cardIdx;
    public  int actId;
    public int endTime;

    public QuizUIData(int cardIdx, int actId, int endTime)
    {
      this.cardIdx = cardIdx;
      this.actId = actId;
      this.endTime = endTime;
    }
  }
}
