using UnityEngine;
using ILRuntimeMVCS;

using HotFix_XXGame.models.vo;

using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel {
        public void InitData_gongfaAdd() {
            gongfaAddDic.Add(1, new gongfaAdd() { Key = 1 , num=5, add=1 });
            gongfaAddDic.Add(2, new gongfaAdd() { Key = 2, num = djNum, add = 3 });
            gongfaAddDic.Add(3, new gongfaAdd() { Key = 3, num = 20, add = 6 });
            gongfaAddDic.Add(4, new gongfaAdd() { Key = 4, num = 30, add = djNum });
            gongfaAddDic.Add(5, new gongfaAdd() { Key = 5, num = 50, add = 15 });
            DebugTest.Print("加载配置gongfaAdd");
        }
    }
}
