/*
 * Holds a role's base attribute values behind properties whose setters all pass through
 * DetailChange. Each real change to a value sends GlobalEvent.SAVE_ROLE_DETAIL_DATA with DBId
 * through the Dispatcher singleton. Assigning the value a property already holds does nothing and
 * sends no event. No event is sent while DBId is blank, so a fresh instance can be filled without
 * triggering saves. getAttrDicBase passes the instance to ForeachClass.ForeachClassProperties to
 * build a dictionary keyed by property.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class BaseRoleDataVO
    {
        /// <summary>
        /// Sent with each save event; it starts empty, so attribute changes stay silent until an id
        /// is assigned.
        /// </summary>
        public string DBId { get; set; } = "";
        int _tipo;
        int _gengu;
        int _speed;
        int _shenshi;
        int _jiyuan;
        int _meili;
        int _gjg;
        int _yaoyuan;
        int _alchemy;
        int _casting;
        int _subHurt;
        int _fs;
        int _dz;
        int _addHurt;
        int _kb;
        int _addGTHurt;
        /// <summary>
        /// Returns the value the setter should store. The event is sent before the setter writes to
        /// the field, because the assignment happens only after this method returns.
        /// </summary>
        int DetailChange(int oldValue, int newValue)
        {
            // object.Equals compares the two boxed ints by value, so setting tipo from 5 to 5
            // returns 5 and sends nothing.
            if (object.Equals(oldValue, newValue)) {
                return oldValue;
            }

            // A null, empty or whitespace DBId skips the event, but newValue is still returned, so
            // the new value is kept without a save.
            if (!String.IsNullOrWhiteSpace(DBId)) {
                Dispatcher.getInstance().dispatchEvent(GlobalEvent.SAVE_ROLE_DETAIL_DATA, DBId);
            }

            return newValue;
        }
        /// <summary>
        /// 体魄
        /// </summary>
        public int tipo
        {
            get { return _tipo; }
            set { _tipo = DetailChange(_tipo, value); }
        }
        /// <summary>
        /// 根骨
        /// </summary>
        public int gengu
        {
            get { return _gengu; }
            set { _gengu = DetailChange(_gengu, value); }
        }
        /// <summary>
        ///速度
        /// </summary>
        public int speed
        {
            get { return _speed; }
            set { _speed = DetailChange(_speed, value); }
        }
        /// <summary>
        /// 神识
        /// </summary>
        public int shenshi
        {
            get { return _shenshi; }
            set { _shenshi = DetailChange(_shenshi, value); }
        }
        /// <summary>
        /// 机缘
        /// </summary>
        public int jiyuan
        {
            get { return _jiyuan; }
            set { _jiyuan = DetailChange(_jiyuan, value); }
        }
        /// <summary>
        /// 魅力
        /// </summary>
        public int meili
        {
            get { return _meili; }
            set { _meili = DetailChange(_meili, value); }
        }
        /// <summary>
        /// 贡献
        /// </summary>
        public int gjg
        {
            get { return _gjg; }
            set { _gjg = DetailChange(_gjg, value); }
        }
        /// <summary>
        /// 药愿
        /// </summary>
        public int yaoyuan
        {
            get { return _yaoyuan; }
            set { _yaoyuan = DetailChange(_yaoyuan, value); }
        }
        /// <summary>
        /// 炼丹
        /// </summary>
        public int alchemy
        {
            get { return _alchemy; }
            set { _alchemy = DetailChange(_alchemy, value); }
        }
        /// <summary>
        /// 铸器
        /// </summary>
        public int casting
        {
            get { return _casting; }
            set { _casting = DetailChange(_casting, value); }
        }
        /// <summary>
        /// 减免免疫伤害
        /// </summary>
        public int subHurt
        {
            get { return _subHurt; }
            set { _subHurt = DetailChange(_subHurt, value); }
        }
        /// <summary>
        /// 符箓
        /// </summary>
        public int fs
        {
            get { return _fs; }
            set { _fs = DetailChange(_fs, value); }
        }
        /// <summary>
        /// 灯珍
        /// </summary>
        public int dz
        {
            get { return _dz; }
            set { _dz = DetailChange(_dz, value); }
        }
        /// <summary>
        /// 无其他属性，显示的伤害加成
        /// </summary>
        public int addHurt
        {
            get { return _addHurt; }
            set { _addHurt = DetailChange(_addHurt, value); }
        }
        public int kb
        {
            get { return _kb; }
            set { _kb = DetailChange(_kb, value); }
        }
        /// <summary>
        /// 开人时候给服务端计算的伤害加成
        /// </summary>
        public int addGTHurt
        {
            get { return _addGTHurt; }
            set { _addGTHurt = DetailChange(_addGTHurt, value); }
        }

        /// <summary>
        /// key值是 属性的键值 比如“tipo”   value是一个int数值 不是原来的string
        /// </summary>
        /// <returns></returns>
        public Dictionary<object, object> getAttrDicBase()
        {
            // Passes this, so when called on a derived FightDataVO the helper receives that
            // derived instance.
            return ForeachClass.ForeachClassProperties(this);
        }
    }
}
