/*
 * Packs a fixed list of config files into one generated C# source file. A button release calls
 * jmHandler, which resets the shared index and jmVOList and queues one JMVO per file. loadRun then
 * starts loadWithStreamReader for the entry at index. That coroutine reads its file, stores the
 * GZip-compressed Base64 text in xmlDic under the entry's name, advances index and calls loadRun
 * again, so the files are handled one after another. Once index reaches the list's count,
 * loadCompleteHandler writes every entry, in list order, as the dictionary initializer of an
 * XMLDataModel class. The static GZip helpers also give the reverse path, from Base64 back to
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

[Obsolete("在Editor文件夹下的ConfigRefresh文件里更新")]
public class JMMain : MonoBehaviour {
	/// <summary>
	/// Label hidden in Start, then shown with the progress text, the exception text or the final
	/// "OK!".
	/// </summary>
	public GameObject ok;
	public GameObject jmBtn;
	/// <summary>
	/// Position in jmVOList of the next file to read; loadRun and the coroutine share it, and it
	/// only advances after a file's value is stored.
	/// </summary>
	int index = 0;
	/// <summary>
	/// The order of this list fixes the order of the entries in the generated dictionary.
	/// </summary>
	List<JMVO> jmVOList = new List<JMVO>();
	/// <summary>
	/// Keyed by JMVO.name, so a repeated name overwrites the earlier value.
	/// </summary>
	Dictionary<string, string> xmlDic = new Dictionary<string, string>();
	void Start () {
		ok.GetComponent<UILabel>().alpha = 0;
		// onPress fires on both press and release; the handler acts only on release.
		UIEventListener.Get(jmBtn).onPress = jmBtnHandler;
	}

	void jmBtnHandler(GameObject btn, bool isDown){
		if(!isDown){
			ok.GetComponent<UILabel>().alpha = 1;
			ok.GetComponent<UILabel>().text = "正在加密";
			this.jmHandler();
		}
	}

	/// <summary>
	/// Clearing the list and resetting index lets a second press rebuild from scratch; xmlDic is
	/// not cleared, but every listed name is rewritten before it is read.
	/// </summary>
	private void jmHandler(){
		jmVOList.Clear();
		index = 0;
		try{
			// Application.dataPath is the Assets folder, so this resolves to a config folder
			// beside Assets in the project root.
			String configPath = (Application.dataPath + "/../config/");
			// Each JMVO pairs a file path with the key used in the generated dictionary; here the
			// key is the file name without its extension.
			jmVOList.Add(new JMVO(configPath + "UILanguage.xml", "UILanguage"));
			jmVOList.Add(new JMVO(configPath + "close.txt", "close"));
			jmVOList.Add(new JMVO(configPath + "decomposes.xml", "decomposes"));
			jmVOList.Add(new JMVO(configPath + "items.xml", "items"));
			jmVOList.Add(new JMVO(configPath + "roles.xml", "roles"));
			jmVOList.Add(new JMVO(configPath + "surname.txt", "surname"));
			jmVOList.Add(new JMVO(configPath + "name_man.txt", "name_man"));
			jmVOList.Add(new JMVO(configPath + "name_woman.txt", "name_woman"));
			jmVOList.Add(new JMVO(configPath + "exp.xml", "exp"));
				            
			jmVOList.Add(new JMVO(configPath + "shengchanSLD.xml", "shengchanSLD"));
			jmVOList.Add(new JMVO(configPath + "gjg_products.xml", "gjg_products"));
			jmVOList.Add(new JMVO(configPath + "gjg_lvup.xml", "gjg_lvup"));
			jmVOList.Add(new JMVO(configPath + "gjg_wh_lvup.xml", "gjg_wh_lvup"));
			jmVOList.Add(new JMVO(configPath + "jinglian.xml", "jinglian"));
			jmVOList.Add(new JMVO(configPath + "yaoyuan_products.xml", "yaoyuan_products"));
			jmVOList.Add(new JMVO(configPath + "yaoyuan_lvup.xml", "yaoyuan_lvup"));
			jmVOList.Add(new JMVO(configPath + "yaoyuan_wh_lvup.xml", "yaoyuan_wh_lvup"));
				            
			jmVOList.Add(new JMVO(configPath + "alchemys.xml", "alchemys"));
			jmVOList.Add(new JMVO(configPath + "alchemy_lvup.xml", "alchemy_lvup"));
            jmVOList.Add(new JMVO(configPath + "alchemySLD.xml", "alchemySLD"));
            jmVOList.Add(new JMVO(configPath + "alchemyADD.xml", "alchemyADD"));
            jmVOList.Add(new JMVO(configPath + "alchemySLDzhi.xml", "alchemySLDzhi"));
            jmVOList.Add(new JMVO(configPath + "castSLD.xml", "castSLD"));
            jmVOList.Add(new JMVO(configPath + "castAdd.xml", "castAdd"));
            jmVOList.Add(new JMVO(configPath + "FabaoSucc.xml", "FabaoSucc"));
            jmVOList.Add(new JMVO(configPath + "fuluSLD.xml", "fuluSLD"));
            jmVOList.Add(new JMVO(configPath + "FuluADD.xml", "FuluADD"));
            jmVOList.Add(new JMVO(configPath + "casting_lvup.xml", "casting_lvup"));
            jmVOList.Add(new JMVO(configPath + "casting_map.xml", "casting_map"));
            jmVOList.Add(new JMVO(configPath + "fabao_map.xml", "fabao_map"));
            jmVOList.Add(new JMVO(configPath + "fulu_map.xml", "fulu_map"));
            jmVOList.Add(new JMVO(configPath + "re_castings.xml", "re_castings"));
            jmVOList.Add(new JMVO(configPath + "casting.xml", "casting"));
            
            jmVOList.Add(new JMVO(configPath + "getRole_lvup.xml", "getRole_lvup"));
            jmVOList.Add(new JMVO(configPath + "backpack_lvup.xml", "backpack_lvup"));
            jmVOList.Add(new JMVO(configPath + "jzh_lvup.xml", "jzh_lvup"));
            jmVOList.Add(new JMVO(configPath + "jlz_lvup.xml", "jlz_lvup"));
            jmVOList.Add(new JMVO(configPath + "hushan_lvup.xml", "hushan_lvup"));
            jmVOList.Add(new JMVO(configPath + "dadian_lvup.xml", "dadian_lvup"));
			
			jmVOList.Add(new JMVO(configPath + "bdjn.xml", "bdjn"));
			jmVOList.Add(new JMVO(configPath + "buf.xml", "buf"));
    		jmVOList.Add(new JMVO(configPath + "debuf.xml", "debuf"));
    		jmVOList.Add(new JMVO(configPath + "gt.xml", "gt"));
    		jmVOList.Add(new JMVO(configPath + "skill.xml", "skill"));
    		
    		jmVOList.Add(new JMVO(configPath + "Yunyou.xml", "Yunyou"));
    		jmVOList.Add(new JMVO(configPath + "YunyouJL.xml", "YunyouJL"));
    		
    		jmVOList.Add(new JMVO(configPath + "WodiZhiwei.xml", "WodiZhiwei"));
    		jmVOList.Add(new JMVO(configPath + "WodiMenpai.xml", "WodiMenpai"));
    		jmVOList.Add(new JMVO(configPath + "WodiAction.xml", "WodiAction"));
    		jmVOList.Add(new JMVO(configPath + "WodiShuhui.xml", "WodiShuhui"));
    		jmVOList.Add(new JMVO(configPath + "WodiQianli.xml", "WodiQianli"));
    		
    		jmVOList.Add(new JMVO(configPath + "Fuhuo.xml", "Fuhuo"));
    		jmVOList.Add(new JMVO(configPath + "gtLvUp.xml", "gtLvUp"));
    		jmVOList.Add(new JMVO(configPath + "skillLvUp.xml", "skillLvUp"));
			jmVOList.Add(new JMVO(configPath + "gongfaAdd.xml", "gongfaAdd"));
			jmVOList.Add(new JMVO(configPath + "Tianfu.xml", "Tianfu"));
			
			jmVOList.Add(new JMVO(configPath + "MPConfig.xml", "MPConfig"));
			jmVOList.Add(new JMVO(configPath + "MPRoles.xml", "MPRoles"));
			jmVOList.Add(new JMVO(configPath + "tupo.xml", "tupo"));
			
			jmVOList.Add(new JMVO(configPath + "danyaoData.xml", "danyaoData"));
			
			jmVOList.Add(new JMVO(configPath + "NPC.xml", "NPC"));
			jmVOList.Add(new JMVO(configPath + "Task.xml", "Task"));
			jmVOList.Add(new JMVO(configPath + "TaskJQ.xml", "TaskJQ"));
			jmVOList.Add(new JMVO(configPath + "achievement.xml", "achievement"));
			jmVOList.Add(new JMVO(configPath + "DailyTask.xml", "DailyTask"));
			jmVOList.Add(new JMVO(configPath + "DayTaskAward.xml", "DayTaskAward"));
			jmVOList.Add(new JMVO(configPath + "WeekTaskAward.xml", "WeekTaskAward"));
			
			
			jmVOList.Add(new JMVO(configPath + "Activity.xml", "Activity"));
			jmVOList.Add(new JMVO(configPath + "WeekActivityAward.xml", "WeekActivityAward"));
			jmVOList.Add(new JMVO(configPath + "DayActivityAward.xml", "DayActivityAward"));
			
			jmVOList.Add(new JMVO(configPath + "MapRes.xml", "MapRes"));
			jmVOList.Add(new JMVO(configPath + "MapMonster.xml", "MapMonster"));
            jmVOList.Add(new JMVO(configPath + "FightDrop.xml", "FightDrop"));
            jmVOList.Add(new JMVO(configPath + "EnemyDrop.xml", "EnemyDrop"));
            jmVOList.Add(new JMVO(configPath + "xsyd.xml", "xsyd"));

            jmVOList.Add(new JMVO(configPath + "LotDrawVo.xml", "LotDrawVo"));
            
            jmVOList.Add(new JMVO(configPath + "MapConfig.xml", "MapConfig"));
            jmVOList.Add(new JMVO(configPath + "MapItem.xml", "MapItem"));
            jmVOList.Add(new JMVO(configPath + "MapItemAct.xml", "MapItemAct"));
            
            jmVOList.Add(new JMVO(configPath + "RedPoint.xml", "RedPoint"));
            
            jmVOList.Add(new JMVO(configPath + "AdventureAward.xml", "AdventureAward"));
            jmVOList.Add(new JMVO(configPath + "AdvFightDrop.xml", "AdvFightDrop"));
    		
    		jmVOList.Add(new JMVO(configPath + "AdvEnemyCfg.xml", "AdvEnemyCfg"));
            jmVOList.Add(new JMVO(configPath + "ItemFrom.xml", "ItemFrom"));
            jmVOList.Add(new JMVO(configPath + "FromHint.xml", "FromHint"));
			jmVOList.Add(new JMVO(configPath + "FightTaskDrop.xml", "FightTaskDrop"));
			jmVOList.Add(new JMVO(configPath + "XSLoginAward.xml", "XSLoginAward"));
			
			jmVOList.Add(new JMVO(configPath + "ActiveAward.xml", "ActiveAward"));
			jmVOList.Add(new JMVO(configPath + "LevelAward.xml", "LevelAward"));
			
			loadStart();
		}catch(Exception e){
			ok.GetComponent<UILabel>().alpha = 1;
			ok.GetComponent<UILabel>().text =  e.ToString();
		}
    }

	public void loadStart(){
		loadRun(null);
	}

	/// <summary>
	/// Called once to start and again at the end of each coroutine, so the chain stops when index
	/// equals the count; an empty list goes straight to writing the output.
	/// </summary>
	private void loadRun(System.Object obj = null){
		if(index < jmVOList.Count){
			StartCoroutine(loadWithStreamReader(jmVOList[index]));
		}else{
			loadCompleteHandler();
		}
	}

    IEnumerator loadWithStreamReader(JMVO jmVO)
    {
		// Defers the read to the next frame, so the label change made on release can be drawn
		// first, and each file then takes one frame.
		yield return null;
        string lineValue = string.Empty;
        // Encoding.Default decodes with the platform's default encoding; the text is re-encoded as
        // UTF-8 before compression.
        StreamReader sr = new StreamReader(jmVO.url, Encoding.Default);
        lineValue = sr.ReadToEnd();
        sr.Close();

        // An empty file is stored as "" instead of a compressed block.
        string zipVal = GZipCompressString(lineValue);
        xmlDic[jmVO.name] = zipVal;
        // index must advance before loadRun, or the same entry would be read again without end.
        index++;
        loadRun(null);
    }

    /// <summary>
    /// Text to UTF-8 bytes, GZip, then Base64; GZipDecompressString reverses these steps in the
    /// opposite order.
    /// </summary>
    public static string GZipCompressString(string rawString)
    {
        if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
        {
            return "";
        }
        else
        {
            byte[] rawData = System.Text.Encoding.UTF8.GetBytes(rawString.ToString());
            byte[] zippedData = Compress(rawData);
            return (string)(Convert.ToBase64String(zippedData));
        }

    }

	static byte[] Compress(byte[] rawData)
	{
		MemoryStream ms = new MemoryStream();
		// leaveOpen is true so ms stays usable after the GZip stream closes; Close flushes the
		// remaining compressed data and trailer, so ToArray must come after it.
		GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
		compressedzipStream.Write(rawData, 0, rawData.Length);
		compressedzipStream.Close();
		return ms.ToArray();
    }

    /// <summary>
    /// Plain alias that forwards to GZipDecompressString.
    /// </summary>
    public static string GetStringByString(string Value){
        return GZipDecompressString(Value);
    }

    public static string GZipDecompressString(string zippedString)
    {
        if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
        {
            return "";
        }
        else
        {
            // Convert.FromBase64String throws a FormatException if the input is not valid Base64.
            byte[] zippedData = Convert.FromBase64String(zippedString.ToString());
            return (string)(Encoding.UTF8.GetString(Decompress(zippedData)));
        }
    }

    public static byte[] Decompress(byte[] zippedData)
    {
        GZipStream compressedzipStream = new GZipStream(new MemoryStream(zippedData), CompressionMode.Decompress);
        MemoryStream outBuffer = new MemoryStream();
        // Decompressed data is copied in 1024-byte chunks until Read returns 0 at the end of the
        // stream.
        byte[] block = new byte[1024];
        while (true)
        {
            int bytesRead = compressedzipStream.Read(block, 0, block.Length);
            if (bytesRead <= 0)
                break;
            else
                outBuffer.Write(block, 0, bytesRead);
        }
        compressedzipStream.Close();
        return outBuffer.ToArray();
    }

	/// <summary>
	/// Builds the source text of a class deriving from MVCSModel whose xmlDataDic initializer holds
	/// one name/value pair per JMVO.
	/// </summary>
	void loadCompleteHandler(){
        string str = "";
        str += "using System.Collections.Generic;\n";
        str += "using ILRuntimeMVCS;\n";
        str += "namespace HotFix_XXGame.models\n";
        str += "{\n";
        str += "    public class XMLDataModel : MVCSModel\n";
        str += "    {\n";
        str += "        public static string NAME = \"XMLDataModel\";\n";
        str += "        public Dictionary<string, string> xmlDataDic = new Dictionary<string, string>()\n";
        str += "        {\n";

        int len = jmVOList.Count;
        for(int i=0; i<len; i++){
            string name = jmVOList[i].name;
            // Only reached after every entry has been stored, so each listed name has a key in
            // xmlDic.
            string value = xmlDic[name];

            // Base64 uses only letters, digits, '+', '/' and '=', so the value needs no escaping
            // inside the string literal; for "exp" the line reads {"exp","<Base64 text>"}, with a
            // trailing comma that C# accepts in collection initializers.
            str += "            {\"" + name +"\",\"" + value + "\"},\n";
        }

        str += "        };\n"; 
        
        str += "    }\n"; 
        str += " }\n"; 

        // Goes up two folders from Assets into the HotFix_XXGame project; File.WriteAllText
        // replaces any existing file at that path.
        File.WriteAllText(Application.dataPath + "/../../HotFix_XXGame/HotFix_XXGame/models/" + "XMLDataModle.cs", str);
        ok.GetComponent<UILabel>().alpha = 1;
        ok.GetComponent<UILabel>().text = "OK!";
    }

	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// Holds one file's path and the dictionary key its compressed text is stored under.
/// </summary>
public class JMVO{
    public String url;
    public String name;

    public JMVO(String url, String name){
        this.url = url;
        this.name = name;
    }
}
