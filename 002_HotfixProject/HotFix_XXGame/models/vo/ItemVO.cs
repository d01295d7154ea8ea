/*
 * Item record that also serves as a saved inventory entry. Kong, TsKong, the two fumo counts, num,
 * Owner, attrAdd, fightData and addFightDataArr share one setter pattern: a write of the value
 * already held returns early, and any other write calls SaveData. SaveData sends
 * GlobalEvent.UPDATE_ITEM_DATA with DBId only when NewItemModel.IsInitOver is true and DBId is not
 * blank, so items loaded during init take their values without firing saves. Public fields such as
 * sell, isInbag and kc, and the auto-properties tp, gj and hfsm, skip this path entirely.
 * AnalyzeData builds pic from itemId.
 */
using System;
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 道具VO
    /// </summary>
    public class ItemVO : IAnalyzeData
    {
        public string name;
        public string pic;
        public int id;
        /// <summary>
        /// Marked with PrimaryKey; AnalyzeData also builds the icon name from this value.
        /// </summary>
        [PrimaryKey]
        public int itemId;
        public int type;
        public int childType;
        public int lv;
        private string _owner;

        /// <summary>
        /// 是否在背包：不在=2（注意：不是0）；在=1
        /// 附魂时将isInbag存储为0，作为判断是否需要消耗物品的条件
        /// （08030802版本：保证在附魂时不会获得isInbag为2）
        /// </summary>
        public int isInbag;
        public int is_add;   // 是否能附魄，1是，0否
        public int maxAdd;   // 最大可附魄数量
        public string DBId { get; set; }

        /// <summary>
        /// num starts at 1, so a new item counts as one unit until it is set.
        /// </summary>
        private int _num = 1;
        /// <summary>
        /// Kong and TsKong both start at -1 rather than 0.
        /// </summary>
        private int _kong = -1;

        /// <summary>
        /// 式神的当前孔数
        /// </summary>
        public int Kong
        {
            get { return _kong; }
            set
            {
                // Compares through the getter; an equal value returns before SaveData, so no
                // update event is sent.
                if (Kong == value) {
                    return;
                }

                _kong = value;
                SaveData();
            }
        }

        private int _tsKong = -1;
        /// <summary>
        /// 式神的天生孔数（天生上限）
        /// </summary>
        public int TsKong
        {
            get { return _tsKong; }
            set
            {
                if (TsKong == value) {
                    return;
                }

                _tsKong = value;
                SaveData();
            }
        }

        /// <summary>
        /// 已经被消耗的附魔包数量
        /// </summary>
        private int _kongFumoCount;
        public int KongFumoCount
        {
            get { return _kongFumoCount; }
            set
            {
                if (KongFumoCount == value) {
                    return;
                }

                _kongFumoCount = value;
                SaveData();
            }
        }

        /// <summary>
        /// 天生开孔数增加的附魔包消耗量
        /// </summary>
        private int _tsKongFumoCount;
        public int TsKongFumoCount
        {
            get { return _tsKongFumoCount; }
            set
            {
                if (TsKongFumoCount == value) {
                    return;
                }

                _tsKongFumoCount = value;
                SaveData();
            }
        }

        public int sell;
        public string des;
        public int kind = 1;
        public bool isft = true;
        public int gtId;
        public int gfId;
        public int num
        {
            get { return _num; }
            set
            {
                if (num == value) {
                    return;
                }

                _num = value;
                SaveData();
            }
        }
        /// <summary>
        /// 妖魂相关属性
        /// </summary>
        public int kc;   // 解封次数
        public int tp { get; set; }   // 逸品妖魂托盘数量
        public int gj { get; set; }   // 能增加装备的攻击
        public int hfsm { get; set; }   // 能减少寿命（天）
        /// <summary>
        /// Read-only view of childType with no backing field of its own, so it cannot be set
        /// directly.
        /// </summary>
        public int jj
        {
            get { return childType; }
        }
        public float nowTime;
        public int number;
        public int hfbnum;

        public bool isChange;
        public bool isLock;
        public float         _attrAdd;
        /// <summary>
        /// Each ItemVO builds its own min, max and current FightDataVO, so these are not null by
        /// default; addFightDataArr starts null.
        /// </summary>
        public FightDataVO minBaseFightData = new FightDataVO();
        public FightDataVO maxBaseFightData = new FightDataVO();
        private FightDataVO _fightData = new FightDataVO();
        private FightDataVO[] _addFightDataArr;

        public string Owner
        {
            get { return _owner; }
            set
            {
                // object.Equals handles null on either side, so setting null over null is a no-op.
                if (object.Equals(_owner, value)) {
                    return;
                }

                _owner = value;
                SaveData();
            }
        }
        public float attrAdd
        {
            get { return _attrAdd; }
            set
            {
                // Uses exact float equality, so any difference, however small, triggers SaveData.
                if (_attrAdd == value) {
                    return;
                }

                _attrAdd = value;
                SaveData();
            }
        }
        public FightDataVO fightData
        {
            get { return _fightData; }
            set
            {
                // Compares references. Changing fields inside the current FightDataVO never saves;
                // only assigning a different instance does.
                if (fightData == value) {
                    return;
                }

                _fightData = value;
                SaveData();
            }
        }

        public FightDataVO[] addFightDataArr
        {
            get { return _addFightDataArr; }
            set
            {
                // Compares array references. Editing elements in place does not save, so assign a
                // new array to make it save.
                if (_addFightDataArr == value) {
                    return;
                }

                _addFightDataArr = value;
                SaveData();
            }
        }

        private void SaveData()
        {
            // Both checks must pass. Before init finishes, or while DBId is null, empty or
            // whitespace, changes are kept in memory with no event.
            if (NewItemModel.IsInitOver && !String.IsNullOrWhiteSpace(DBId)) {
                Dispatcher.getInstance().dispatchEvent(GlobalEvent.UPDATE_ITEM_DATA, DBId);
            }
        }

        public IAnalyzeData AnalyzeData()
        {
            // For example, itemId 1001 gives pic "icon_1001"; any pic value already set is
            // overwritten.
            pic = string.Format("icon_{0}", itemId);
            return this;
        }
    }
}
