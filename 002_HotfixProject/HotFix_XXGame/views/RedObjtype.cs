/*
 * Red-point target kinds by implicit ordinal, Dadian 0 through Task 11, then DDXQ 12.
 */
namespace HotFix_XXGame.views
{
	public enum RedObjtype
	{
		Dadian=0,
        Fudian,
		GJG,
		Yaoyuan,
		Wxg,
		Danlu,
		Cangku,
		Email,
		Firend,
		Shop,
		Chengjiu,
        Task,
		/// <summary>
		/// 信息点详情(功德详情)
		/// </summary>
		DDXQ,
	}
}
