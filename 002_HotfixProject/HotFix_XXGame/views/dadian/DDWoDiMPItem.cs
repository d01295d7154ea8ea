/*
 * Shows one sect as a target for placing an undercover disciple, from a DDWoDiMPData that holds
 * the sect's MenPaiVO and the chosen RoleVO. updateUI clears bCanWodi in two cases: when the
 * service reports an undercover already in that sect, or when the sect's hasWoDiRoleDbId contains
 * this role's DBId. Each case shows its own marker, and either one shows a mask over the item.
 * Only while bCanWodi stays true does a click on the sect sprite open DDMenPaiDetailUIView with a
 * MenPaiDetailData for the sect key and the role.
 */
using System;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.views.dadian
{
    /// <summary>
    /// Passed in as the view's data. Both fields must be set, because updateUI and onMenPai read
    /// them without null checks.
    /// </summary>
    public class DDWoDiMPData
    {
        public models.vo.MenPaiVO _menPaiVo;
        public models.vo.RoleVO _roleVo;
    }
    
    public class DDWoDiMPItem : ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "DDWoDiMPItem";
		private services.DDWoDiService m_wodiService;
		private DDWoDiMPData m_data;
        private bool bCanWodi = true;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDWoDiMPItem>();
        }

        public override void init()
        {
            m_wodiService = getService(services.DDWoDiService.NAME) as services.DDWoDiService;
            m_data = data as DDWoDiMPData;
            // Reset before updateUI, because updateUI can only clear the flag, so each init starts
            // from the allowed state.
            bCanWodi = true;
            updateUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get( objDic["obj_sp_mp"]).onClick = onMenPai;
        }

        public override void OnRemove()
        {
            
        }
        public override int depth()
        {
            return 16;
        }
        
        private void onMenPai(GameObject btn)
        {
            // A blocked sect ignores clicks. The mask set in updateUI shows the same state.
            if (!bCanWodi)
            {
                return;
            }
            var data = new MenPaiDetailData();
            data.menPaiId = m_data._menPaiVo.Key;
            data.roleVo = m_data._roleVo;
            dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, 
                new models.vo.CreatObjVO("ui_4/dadian/piandian/DDMenPaiDetailUI",uiCanvas.transform,views.DDMenPaiDetailUIView.NAME,data,false));
        }

        private void updateUI()
        {
            objDic["obj_label_mpName"].GetComponent<UILabel>().text = m_data._menPaiVo.mpName;
            var lockState = m_data._menPaiVo.isUnlock;
            // Only whether this result is null matters here: non-null marks the sect as already
            // having an undercover.
            var id = m_wodiService.JudgeMPHasWoDi(m_data._menPaiVo.Key);
            if (id != null)
            {
                bCanWodi = false;
                objDic["obj_sp_hasWD"].SetActive(true);
            }
            else
            {
                objDic["obj_sp_hasWD"].SetActive(false);
            }

            // A DBId match means this role has already been placed in this sect, which blocks it
            // independently of the check above.
            if (m_data._menPaiVo.hasWoDiRoleDbId.Contains(m_data._roleVo.DBId))
            {
                bCanWodi = false;
                objDic["obj_sp_cenWD"].SetActive(true);
            }
            else
            {
                objDic["obj_sp_cenWD"].SetActive(false);
            }
            
            // The mask shows when either check blocked the sect. For example, a sect with another
            // undercover but not this role shows hasWD, hides cenWD and shows the mask.
            objDic["obj_sp_mask"].SetActive(!bCanWodi);
        }
    }
}
