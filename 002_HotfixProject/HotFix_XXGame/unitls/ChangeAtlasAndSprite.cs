/*
 * Points NGUI sprites at the right atlas and sprite name for popup backgrounds, item, skill and gt
 * icons, and role heads. When the sprite sits under a frame object with a matching name, it also
 * swaps that parent's background sprite. Each method creates its own CoolFramework.ResLoader,
 * loads the atlas by resource path, and then sets UISprite.atlas before spriteName. Both the
 * passed object and any matching parent must carry a UISprite. Frame sprites are chosen by a size
 * read from the parent's name (big, small or little) and a grade taken from the data object.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.unitls
{
    public class ChangeAtlasAndSprite
    {
        /// <summary>
        /// Loads the NGUIAtlas asset directly rather than a prefab's UIAtlas, and picks the sprite
        /// by level minus one: itemVO.lv 3 gives "pop_mid_2" and lv 1 gives "pop_mid_0".
        /// </summary>
        public static void ChangePopBg(GameObject obj, ItemVO itemVO)
        {
            CoolFramework.ResLoader resLoader = new CoolFramework.ResLoader();
            obj.GetComponent<UISprite>().atlas = resLoader.Load<NGUIAtlas>("atlas_4/p_popup/di/bg_medium");
            obj.GetComponent<UISprite>().spriteName = string.Format("pop_mid_{0}", itemVO.lv - 1);
        }

        public static void ChangeItemVOIcon(GameObject obj, ItemVO itemVO)
        {
            CoolFramework.ResLoader resLoader = new CoolFramework.ResLoader();
            // The atlas key is the first character of the item id, so id 305 loads
            // "atlas_4/icon/icon_3". Id 2 is forced to key "1" and uses the same atlas as ids
            // starting with 1, not "icon_2".
            string key = itemVO.itemId.ToString().Substring(0, 1);
            if (itemVO.itemId == 2)
            {
                key = "1";
            }

            // If the atlas prefab for that key does not load, the sprite name is blanked and the
            // method returns without touching the atlas or the parent background.
            if (resLoader.Load<GameObject>("atlas_4/icon/icon_" + key) == null)
            {
                obj.GetComponent<UISprite>().spriteName = "";
                return;
            }

            obj.GetComponent<UISprite>().atlas = resLoader
                .Load<GameObject>("atlas_4/icon/icon_" + key)
                .GetComponent<UIAtlas>();
            obj.GetComponent<UISprite>().spriteName = itemVO.pic;
            // 设置背景
            if (obj.transform.parent && obj.transform.parent.name.Contains("obj_itemBg"))
            {
                // Only a parent whose name contains "obj_itemBg" gets a frame, and it is switched
                // to the shared public atlas first.
                GameObject parent = obj.transform.parent.gameObject;
                parent.GetComponent<UISprite>().atlas =
                    resLoader.Load<GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
                int temp;

                // Items of type 500 take their frame grade from kind, and all other items take it
                // from lv.
                if (itemVO.type == 500)
                {
                    temp = itemVO.kind;
                }
                else
                {
                    temp = itemVO.lv;
                }

                // Grades above zero shift down by one to a zero-based suffix, while zero stays
                // zero: lv 3 gives "_2", and both lv 1 and lv 0 give "_0".
                if (temp > 0)
                {
                    temp = temp - 1;
                }

                // Size is tested in the order big, small, little. A name containing "obj_itemBg"
                // but none of the three falls back to the big frame, e.g. "obj_itemBg_x" with lv 4
                // gets "p_big_itemBg_3".
                if (string.Equals(obj.transform.parent.name, "obj_itemBg_big") || obj.transform.parent.name.Contains("obj_itemBg_big"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_big_itemBg_" + temp;
                }
                else if (string.Equals(obj.transform.parent.name, "obj_itemBg_small") || obj.transform.parent.name.Contains("obj_itemBg_small"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_small_itemBg_" + temp;
                }
                else if (string.Equals(obj.transform.parent.name, "obj_itemBg_little") || obj.transform.parent.name.Contains("obj_itemBg_little"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_little_itemBg_" + temp;
                }
                else
                {
                    parent.GetComponent<UISprite>().spriteName = "p_big_itemBg_" + temp;
                }
            }
        }

        /// <summary>
        /// With isBook, the skill icon atlas and "skillIcon_{Key}" are used. Otherwise atlas icon_7
        /// is used with "icon_{type}_{lv}", where gfType 0 is shown as 4, so gfType 0 with lv 2
        /// gives "icon_4_2". The frame suffix here is lv itself, not lv minus one, except that lv 5
        /// becomes 4.
        /// </summary>
        public static void ChangeFajueIcon(GameObject obj, skill gf, bool isBook = false)
        {
            CoolFramework.ResLoader resLoader = new CoolFramework.ResLoader();
            if (isBook)
            {
                obj.GetComponent<UISprite>().atlas = resLoader
                    .Load<GameObject>("atlas_4/skillIconAtlas/skillIconAtlas")
                    .GetComponent<UIAtlas>();
                obj.GetComponent<UISprite>().spriteName = string.Format("skillIcon_{0}", gf.Key);
            }
            else
            {
                obj.GetComponent<UISprite>().atlas = resLoader
                    .Load<GameObject>("atlas_4/icon/icon_7")
                    .GetComponent<UIAtlas>();
                obj.GetComponent<UISprite>().spriteName =
                    string.Format("icon_{0}_{1}", gf.gfType == 0 ? 4 : gf.gfType, gf.lv);
            }

            // 设置背景
            if (obj.transform.parent != null && obj.transform.parent.name.Contains("obj_itemBg"))
            {
                var parent = obj.transform.parent.gameObject;
                parent.GetComponent<UISprite>().atlas =
                    resLoader.Load<GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
                // Uses the same size order and big fallback as item frames: under
                // "obj_itemBg_small", lv 3 gives "p_small_itemBg_3" and lv 5 gives
                // "p_small_itemBg_4".
                if (string.Equals(obj.transform.parent.name, "obj_itemBg_big") || obj.transform.parent.name.Contains("obj_itemBg_big"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_big_itemBg_" + (gf.lv == 5 ? 4 : gf.lv);
                }
                else if (string.Equals(obj.transform.parent.name, "obj_itemBg_small") || obj.transform.parent.name.Contains("obj_itemBg_small"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_small_itemBg_" + (gf.lv == 5 ? 4 : gf.lv);
                }
                else if (string.Equals(obj.transform.parent.name, "obj_itemBg_little") || obj.transform.parent.name.Contains("obj_itemBg_little"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_little_itemBg_" + (gf.lv == 5 ? 4 : gf.lv);
                }
                else
                {
                    parent.GetComponent<UISprite>().spriteName = "p_big_itemBg_" + (gf.lv == 5 ? 4 : gf.lv);
                }
            }
        }

        /// <summary>
        /// Mirrors ChangeFajueIcon for gt data. With isBook it uses the gtIcon atlas and
        /// "gtIcon_{Key}"; otherwise it uses atlas icon_6 and "icon_{type}_{lv}", with type 0 shown
        /// as 4. The frame is based on lv, with lv 5 becoming 4.
        /// </summary>
        public static void ChangeGtIcon(GameObject obj, gt gt, bool isBook = false)
        {
            CoolFramework.ResLoader resLoader = new CoolFramework.ResLoader();
            if (isBook)
            {
                obj.GetComponent<UISprite>().atlas = resLoader
                    .Load<GameObject>("atlas_4/gtIcon/gtIcon")
                    .GetComponent<UIAtlas>();
                obj.GetComponent<UISprite>().spriteName = string.Format("gtIcon_{0}", gt.Key);
            }
            else
            {
                obj.GetComponent<UISprite>().atlas = resLoader
                    .Load<GameObject>("atlas_4/icon/icon_6")
                    .GetComponent<UIAtlas>();
                obj.GetComponent<UISprite>().spriteName =
                    string.Format("icon_{0}_{1}", gt.type == 0 ? 4 : gt.type, gt.lv);
            }

            // 设置背景
            if (obj.transform.parent != null && obj.transform.parent.name.Contains("obj_itemBg"))
            {
                var parent = obj.transform.parent.gameObject;
                parent.GetComponent<UISprite>().atlas =
                    resLoader.Load<GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
                if (string.Equals(obj.transform.parent.name, "obj_itemBg_big") || obj.transform.parent.name.Contains("obj_itemBg_big"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_big_itemBg_" + (gt.lv == 5 ? 4 : gt.lv);
                }
                else if (string.Equals(obj.transform.parent.name, "obj_itemBg_small") || obj.transform.parent.name.Contains("obj_itemBg_small"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_small_itemBg_" + (gt.lv == 5 ? 4 : gt.lv);
                }
                else if (string.Equals(obj.transform.parent.name, "obj_itemBg_little") || obj.transform.parent.name.Contains("obj_itemBg_little"))
                {
                    parent.GetComponent<UISprite>().spriteName = "p_little_itemBg_" + (gt.lv == 5 ? 4 : gt.lv);
                }
                else
                {
                    parent.GetComponent<UISprite>().spriteName = "p_big_itemBg_" + (gt.lv == 5 ? 4 : gt.lv);
                }
            }
        }

        /// <summary>
        /// A null roleVO leaves the sprite untouched. The frame is set only when the parent's name
        /// is exactly "obj_headBg", and its sprite is "p_headBg_" plus zizhi, e.g. zizhi 2 gives
        /// "p_headBg_2".
        /// </summary>
        public static void ChangeHeadIcon(GameObject obj, RoleVO roleVO)
        {
            if (roleVO == null)
            {
                return;
            }

            CoolFramework.ResLoader resLoader = new CoolFramework.ResLoader();
            obj.GetComponent<UISprite>().atlas = resLoader
                .Load<GameObject>("atlas/head Atlas/head Atlas")
                .GetComponent<UIAtlas>();
            obj.GetComponent<UISprite>().spriteName = roleVO.pic;
            // 设置下框
            if (obj.transform.parent && string.Equals(obj.transform.parent.name, "obj_headBg"))
            {
                GameObject parent = obj.transform.parent.gameObject;
                parent.GetComponent<UISprite>().atlas =
                    resLoader.Load<GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
                parent.GetComponent<UISprite>().spriteName = "p_headBg_" + roleVO.zizhi;
            }
        }

        /// <summary>
        /// Works like the icon step of ChangeHeadIcon, but uses headYuanAtlas and never changes a
        /// frame.
        /// </summary>
        public static void ChangeRoleIconYuan(GameObject obj, RoleVO roleVO)
        {
            if (roleVO == null)
            {
                return;
            }

            CoolFramework.ResLoader resLoader = new CoolFramework.ResLoader();
            obj.GetComponent<UISprite>().atlas = resLoader
                .Load<GameObject>("atlas/head Atlas/headYuanAtlas")
                .GetComponent<UIAtlas>();
            obj.GetComponent<UISprite>().spriteName = roleVO.pic;
        }
    }
}
