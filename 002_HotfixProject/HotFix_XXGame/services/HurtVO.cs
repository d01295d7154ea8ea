namespace HotFix_XXGame.services
{ 
	using UnityEngine;

	/// <summary> 伤害数值VO </summary>
	 public class HurtVO {
     public int hurtNum;//伤害数值
     public bool isBJ;//true:暴击

        public int addHp;//回复生命
	 }
}
