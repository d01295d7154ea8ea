/*
 * Abstract base that every subclass completes by implementing BDsx(int runtype).
 */
namespace HotFix_XXGame.services.Fighting
{
    //补偿管理基类
   public abstract class GtbdBase 
   {
     public  abstract  void BDsx(int runtype);
     /// <summary>
     /// Protected, so only subclasses can construct it.
     /// </summary>
     protected  GtbdBase()
     {
      
     }
   }
}
