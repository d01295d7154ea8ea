/*
 * Fills the alchemySLDzhiDic table on the shared ConfigModel with fixed integer ids, each mapped
 * to an alchemySLDzhi record holding a num value, then logs that the table is loaded. The entries
 * are hard-coded in the method body rather than read from elsewhere. Any code that looks up these
 * ids needs InitData_alchemySLDzhi to have run first.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        #region alchemySLDzhi 炼金材料与倍率对应 
        /// <summary>
        /// Builds the table with direct Add calls in ascending key order. Each record's Key is set
        /// to the same id as its dictionary key, so a record fetched by id still carries that id.
        /// The keys fall into blocks by their first four digits (3010, 3020, 3030, 3040, 3050,
        /// 3060, 3080). Within each block, num never decreases as the id grows.
        /// </summary>
        public void InitData_alchemySLDzhi()
        {
            // Block 301 holds ten ids, with num starting at 1. Ids 301002 and 301003 share the
            // value 3, which is the only tie inside a single block.
            alchemySLDzhiDic.Add(301001, new alchemySLDzhi { Key = 301001, num = 1 });
            alchemySLDzhiDic.Add(301002, new alchemySLDzhi { Key = 301002, num = 3 });
            alchemySLDzhiDic.Add(301003, new alchemySLDzhi { Key = 301003, num = 3 });
            alchemySLDzhiDic.Add(301004, new alchemySLDzhi { Key = 301004, num = 9 });
            alchemySLDzhiDic.Add(301005, new alchemySLDzhi { Key = 301005, num = 18 });
            alchemySLDzhiDic.Add(301006, new alchemySLDzhi { Key = 301006, num = 55 });
            alchemySLDzhiDic.Add(301007, new alchemySLDzhi { Key = 301007, num = 117 });
            alchemySLDzhiDic.Add(301008, new alchemySLDzhi { Key = 301008, num = 350 });
            alchemySLDzhiDic.Add(301009, new alchemySLDzhi { Key = 301009, num = 833 });
            alchemySLDzhiDic.Add(301010, new alchemySLDzhi { Key = 301010, num = 2500 });
            // Block 302 has five ids, 302001 through 302005, with num climbing from 20 to 3431.
            alchemySLDzhiDic.Add(302001, new alchemySLDzhi { Key = 302001, num = 20 });
            alchemySLDzhiDic.Add(302002, new alchemySLDzhi { Key = 302002, num = 96 });
            alchemySLDzhiDic.Add(302003, new alchemySLDzhi { Key = 302003, num = 288 });
            alchemySLDzhiDic.Add(302004, new alchemySLDzhi { Key = 302004, num = 578 });
            alchemySLDzhiDic.Add(302005, new alchemySLDzhi { Key = 302005, num = 3431 });
            // Block 303 has two runs, 303001–303008 and 303011–303018. Ids 303009 and 303010 are
            // never added, so a lookup for them finds nothing here. At each matching position the
            // second run's num is larger; for example, 303001 has 8 against 25 for 303011.
            alchemySLDzhiDic.Add(303001, new alchemySLDzhi { Key = 303001, num = 8 });
            alchemySLDzhiDic.Add(303002, new alchemySLDzhi { Key = 303002, num = 49 });
            alchemySLDzhiDic.Add(303003, new alchemySLDzhi { Key = 303003, num = 111 });
            alchemySLDzhiDic.Add(303004, new alchemySLDzhi { Key = 303004, num = 135 });
            alchemySLDzhiDic.Add(303005, new alchemySLDzhi { Key = 303005, num = 322 });
            alchemySLDzhiDic.Add(303006, new alchemySLDzhi { Key = 303006, num = 560 });
            alchemySLDzhiDic.Add(303007, new alchemySLDzhi { Key = 303007, num = 1280 });
            alchemySLDzhiDic.Add(303008, new alchemySLDzhi { Key = 303008, num = 2867 });
            alchemySLDzhiDic.Add(303011, new alchemySLDzhi { Key = 303011, num = 25 });
            alchemySLDzhiDic.Add(303012, new alchemySLDzhi { Key = 303012, num = 99 });
            alchemySLDzhiDic.Add(303013, new alchemySLDzhi { Key = 303013, num = 211 });
            alchemySLDzhiDic.Add(303014, new alchemySLDzhi { Key = 303014, num = 269 });
            alchemySLDzhiDic.Add(303015, new alchemySLDzhi { Key = 303015, num = 722 });
            alchemySLDzhiDic.Add(303016, new alchemySLDzhi { Key = 303016, num = 1360 });
            alchemySLDzhiDic.Add(303017, new alchemySLDzhi { Key = 303017, num = 2880 });
            alchemySLDzhiDic.Add(303018, new alchemySLDzhi { Key = 303018, num = 6067 });
            // Block 304 has five ids, with num rising from 9 to 3573.
            alchemySLDzhiDic.Add(304001, new alchemySLDzhi { Key = 304001, num = 9 });
            alchemySLDzhiDic.Add(304002, new alchemySLDzhi { Key = 304002, num = 57 });
            alchemySLDzhiDic.Add(304003, new alchemySLDzhi { Key = 304003, num = 192 });
            alchemySLDzhiDic.Add(304004, new alchemySLDzhi { Key = 304004, num = 693 });
            alchemySLDzhiDic.Add(304005, new alchemySLDzhi { Key = 304005, num = 3573 });
            // Block 305 has eight ids and ends with the largest num in the table, 15223 at 305008.
            alchemySLDzhiDic.Add(305001, new alchemySLDzhi { Key = 305001, num = 38 });
            alchemySLDzhiDic.Add(305002, new alchemySLDzhi { Key = 305002, num = 140 });
            alchemySLDzhiDic.Add(305003, new alchemySLDzhi { Key = 305003, num = 285 });
            alchemySLDzhiDic.Add(305004, new alchemySLDzhi { Key = 305004, num = 620 });
            alchemySLDzhiDic.Add(305005, new alchemySLDzhi { Key = 305005, num = 1360 });
            alchemySLDzhiDic.Add(305006, new alchemySLDzhi { Key = 305006, num = 6422 });
            alchemySLDzhiDic.Add(305007, new alchemySLDzhi { Key = 305007, num = 10867 });
            alchemySLDzhiDic.Add(305008, new alchemySLDzhi { Key = 305008, num = 15223 });
            // Block 306 has five ids, with num rising from 31 to 4071.
            alchemySLDzhiDic.Add(306001, new alchemySLDzhi { Key = 306001, num = 31 });
            alchemySLDzhiDic.Add(306002, new alchemySLDzhi { Key = 306002, num = 138 });
            alchemySLDzhiDic.Add(306003, new alchemySLDzhi { Key = 306003, num = 416 });
            alchemySLDzhiDic.Add(306004, new alchemySLDzhi { Key = 306004, num = 658 });
            alchemySLDzhiDic.Add(306005, new alchemySLDzhi { Key = 306005, num = 4071 });
            // Block 308 follows 306 directly, since no id starting with 307 is added. Its num runs
            // from 4 to 1511.
            alchemySLDzhiDic.Add(308001, new alchemySLDzhi { Key = 308001, num = 4 });
            alchemySLDzhiDic.Add(308002, new alchemySLDzhi { Key = 308002, num = 32 });
            alchemySLDzhiDic.Add(308003, new alchemySLDzhi { Key = 308003, num = 96 });
            alchemySLDzhiDic.Add(308004, new alchemySLDzhi { Key = 308004, num = 338 });
            alchemySLDzhiDic.Add(308005, new alchemySLDzhi { Key = 308005, num = 1511 });
            // The log line runs only after every Add has completed, so the message appears only if
            // the whole table was filled without an exception stopping the method.
            HotFix_XXGame.unitls.DebugTest.Print("加载配置alchemySLDzhi");
        }
        #endregion

    }
}
