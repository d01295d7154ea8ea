/*
 * Exposes one RedObj for each of eleven entries, getDadian through getTask, matching RedObjtype
 * members by name; RedObjtype's Fudian and DDXQ have no getter in this interface.
 */
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointMainUI
    {
        RedObj getDadian();

        RedObj getGJG();

        RedObj getYaoyuan();

        RedObj getWxg();

        RedObj getDanlu();

        RedObj getCangku();

        RedObj getEmail();

        RedObj getFirend();

        RedObj getShop();

        RedObj getChengjiu();

        RedObj getTask();
    }
}
