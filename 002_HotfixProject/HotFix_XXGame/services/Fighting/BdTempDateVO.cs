/*
 * Pairs an FJItemBaseDataVO reference with a list of GtbdBase entries and exposes a flag.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services.Fighting
{
 class BdTempDateVO
 {
     //技能补偿管理
     private   FJItemBaseDataVO  m_FJItemBaseDataVO ;
     public bool Notbufeffect
     {
         // Constant false, so Notbufeffect never reports true.
         get { return false;}
     }
     //需要补充的Buff
     private List<GtbdBase> m_gtbdBases;
 }
}
