/*
 * Loads saved template definitions from a JSON work file into the static TEMPJSONLIST, shows one
 * button per template in a grid, and can write the list back to the same file. Start hides the
 * password panel, wires the NGUI press handlers, then calls readFile, which parses each template
 * with its title entries and calls creatBtnObj so that button index and list index stay equal.
 * Pressing a template button stores its tempName in SetXML.TEMPNAME and loads the SetXML scene.
 * creatTxt serializes TEMPJSONLIST through xmlTempListToJosn, whose string encodings of typeDic
 * and childTypeDic mirror the parsing in readFile.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds one template; the int flags gate the dictionaries, since typeDic and childTypeDic are read
/// and written only when their flag equals 1.
/// </summary>
public class XMLTempVO{
	public string tempName;
	public string showName;
	public int isCreatCode;

	public int isCreatType;
	public string typeName = "";
	public int typeNum;
	public Dictionary<string,string> typeDic=new Dictionary<string, string>();

	public int isCreatChildType;
	public string childTypeName = "";
	public string childTypeNum="";
	/// <summary>
	/// Maps a child-type key to its own key/value dictionary, or to null when the stored entry had
	/// nothing after '='.
	/// </summary>
	public Dictionary<string, Dictionary<string, string>> childTypeDic=new Dictionary<string, Dictionary<string, string>>();

	public List<TitleVO> titleList = new List<TitleVO>();
}

public class TxtMain : MonoBehaviour
{
	/// <summary>
	/// Static so creatTxt can serialize it without an instance; Start replaces it with an empty
	/// list before reading.
	/// </summary>
	public static List<XMLTempVO> TEMPJSONLIST;
	public GameObject closeBtn;
	public GameObject backBtn;
	public GameObject creatBtn;
	public GameObject btnObj;
	public GameObject mask;

	public GameObject passWordPanel;
	public GameObject closePWBtn;
	public GameObject inputTxt;
	public GameObject okBtn;
	/// <summary>
	/// Parallel to TEMPJSONLIST: entry i is the button for template i, which btnObjHandler relies
	/// on.
	/// </summary>
	private List<GameObject> btnObjList = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
    	passWordPanel.GetComponent<UIPanel>().alpha = 0;
    	inputTxt.GetComponent<UIInput>().value = "";
    	UIEventListener.Get(closeBtn).onPress = closeBtnHandler;
    	UIEventListener.Get(backBtn).onPress = backBtnHandler;
    	UIEventListener.Get(creatBtn).onPress = creatBtnHandler;
    	UIEventListener.Get(closePWBtn).onPress = closePWBtnHandler;
    	UIEventListener.Get(okBtn).onPress = okBtnHandler;

        // The list is recreated before reading, so reloading this scene does not append duplicate
        // templates.
        TEMPJSONLIST = new List<XMLTempVO>();
        readFile();
        mask.GetComponent<UIPanel>().alpha=0;
    }

	private void readFile(){
		// Nothing is loaded and no buttons are made unless both WORKURL and its txtTemp.work file
		// exist; the xml and code subfolders are created along the way.
		if(Directory.Exists(EditorMain.WORKURL)){
			FileInfo file = new FileInfo(EditorMain.WORKURL+"/txtTemp.work");
			if(file.Exists){
				if(!Directory.Exists(EditorMain.WORKURL+"/xml")){
					Directory.CreateDirectory(EditorMain.WORKURL+"/xml");
				}
				if(!Directory.Exists(EditorMain.WORKURL+"/code")){
					Directory.CreateDirectory(EditorMain.WORKURL+"/code");
				}
				StreamReader reader = file.OpenText();
				string context = reader.ReadToEnd();
				reader.Close();
				reader.Dispose();
				// The file is one JSON object: "len" gives the template count and keys temp0 to
				// temp(len-1) hold the templates; no check is made here for a missing key or a
				// value of the wrong type.
				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(context);
				int tempJsonListLen = (int)jsonData["len"];
				for(int i=0;i<tempJsonListLen;i++){
					XMLTempVO xml = new XMLTempVO();
					xml.tempName = (string)jsonData["temp"+i]["tempName"];
					xml.showName = (string)jsonData["temp"+i]["showName"];
					xml.isCreatCode = (int)jsonData["temp"+i]["isCreatCode"];
					//typedata
					xml.isCreatType = (int)jsonData["temp"+i]["isCreatType"];
					xml.typeName = (string)jsonData["temp"+i]["typeName"];
					xml.typeNum = (int)jsonData["temp"+i]["typeNum"];
					if(xml.isCreatType==1){
						// typeDic is stored as comma-joined "k=v" pairs, e.g. "a=1,b=2" becomes
						// {a:1, b:2}; empty segments are dropped and a repeated key keeps its last
						// value.
						string[] typedic = ((string)jsonData["temp"+i]["typeDic"]).Split(new char[]{','}, System.StringSplitOptions.RemoveEmptyEntries);
						int typedicLen = typedic.Length;
						for(int j=0;j<typedicLen;j++){
							string[] kv = typedic[j].Split('=');
							xml.typeDic[kv[0]]=kv[1];
						}
					}
					//childtypedata
					xml.isCreatChildType = (int)jsonData["temp"+i]["isCreatChildType"];
					xml.childTypeName = (string)jsonData["temp"+i]["childTypeName"];
					xml.childTypeNum = (string)jsonData["temp"+i]["childTypeNum"];
					if(xml.isCreatChildType==1){
						// Each comma entry is "key=" for null or "key=s1@v1|s2@v2" for a nested
						// dictionary, e.g. "x=p@1|q@2,y=" gives x to {p:1, q:2} and y to null.
						string[] typedic2 = ((string)jsonData["temp"+i]["childTypeDic"]).Split(new char[]{','}, System.StringSplitOptions.RemoveEmptyEntries);
						int typedic2Len = typedic2.Length;
						for(int j=0;j<typedic2Len;j++){
							string[] kv = typedic2[j].Split('=');
							if(kv[1]==""){
								xml.childTypeDic[kv[0]]=null;
							}else{
								xml.childTypeDic[kv[0]]=new Dictionary<string,string>();
								string[] kv2 = kv[1].Split('|');
								int kvLen=kv2.Length;
								for(int m=0;m<kvLen;m++){
									string[] kv3 = kv2[m].Split('@');
									xml.childTypeDic[kv[0]][kv3[0]]=kv3[1];
								}
							}
						}
					}
					//titdata
					int titLen = (int)jsonData["temp"+i]["num"];
					for(int j=0;j<titLen;j++){
						TitleVO titvo=new TitleVO();
						titvo.titName = (string)jsonData["temp"+i]["tit"+j]["titName"];
						titvo.showTitName = (string)jsonData["temp"+i]["tit"+j]["showTitName"];
						titvo.type = (int)jsonData["temp"+i]["tit"+j]["type"];
						titvo.msg = (string)jsonData["temp"+i]["tit"+j]["msg"];
						titvo.mrValue = (string)jsonData["temp"+i]["tit"+j]["mrValue"];
						titvo.isMust = (int)jsonData["temp"+i]["tit"+j]["isMust"];
						titvo.isMore = (int)jsonData["temp"+i]["tit"+j]["isMore"];
						titvo.biaoName = (string)jsonData["temp"+i]["tit"+j]["biaoName"];
						titvo.isKey = (int)jsonData["temp"+i]["tit"+j]["isKey"];
						xml.titleList.Add(titvo);
					}
					TEMPJSONLIST.Add(xml);
					// Passing i keeps each button's grid slot and its place in btnObjList aligned
					// with the template index.
					creatBtnObj(xml.showName,i);
				}

			}else{
				Debug.Log("没有创建模板文件");
			}
		}else{
			Debug.Log("没有该目录");
		}
	}

	/// <summary>
	/// Lays buttons out nine per row, 140 units apart across and 40 down per row from (-560, 260);
	/// e.g. i=10 gives column 1, row 1, so position (-420, 220).
	/// </summary>
	private void creatBtnObj(string name,int i){
		GameObject obj = Instantiate(btnObj,transform.position,Quaternion.identity);
		obj.transform.parent = transform;
		float startX = -560.0f;
		float startY = 260.0f;
		int a = i%9;
		int b = i/9;
		float mx = startX+140*a;
		float my = startY-40*b;
		obj.transform.localPosition = new Vector3(mx,my,0);
		obj.transform.localScale = new Vector3(0.65f,0.65f,0.65f);
		obj.GetComponent<BtnClass>().label.GetComponent<UILabel>().text=name;
		UIEventListener.Get(obj).onPress = btnObjHandler;
		btnObjList.Add(obj);
	}

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// NGUI onPress fires on both press and release; acting only when isDown is false makes each
    /// handler here respond on release.
    /// </summary>
    private void creatBtnHandler(GameObject btn,bool isDown){
    	if(!isDown){
    		passWordPanel.GetComponent<UIPanel>().alpha = 1;
    	}
    }

    private void okBtnHandler(GameObject btn,bool isDown){
    	if(!isDown){
    		// Only a value equal to the fixed string compared here opens the CreatTemp scene; any
    		// other input leaves the panel open with no feedback.
    		if(inputTxt.GetComponent<UIInput>().value=="111"){
    			SceneManager.LoadSceneAsync("CreatTemp");
    		}
    	}
    }

    private void closePWBtnHandler(GameObject btn,bool isDown){
    	if(!isDown){
    		inputTxt.GetComponent<UIInput>().value = "";
    		passWordPanel.GetComponent<UIPanel>().alpha = 0;
    	}
    }

    private void btnObjHandler(GameObject btn,bool isDown){
    	if(!isDown){
    		int len = btnObjList.Count;
    		for(int i=0;i<len;i++){
    			// The button's index in btnObjList picks the template, which holds only because
    			// readFile fills both lists in the same order.
    			if(btnObjList[i]==btn){
    				SetXML.TEMPNAME = TEMPJSONLIST[i].tempName;
    				SceneManager.LoadSceneAsync("SetXML");
    				return;
    			}
    		}
    	}
    }

    /// <summary>
    /// Overwrites txtTemp.work with the whole current TEMPJSONLIST, creating WORKURL first if it is
    /// missing.
    /// </summary>
    public static void creatTxt(){
    	string s = xmlTempListToJosn();
    	if(!Directory.Exists(EditorMain.WORKURL)){
            	Directory.CreateDirectory(EditorMain.WORKURL);
    	}
    	File.WriteAllText(EditorMain.WORKURL+"/txtTemp.work",s);
    }

    /// <summary>
    /// Builds the same layout readFile parses: "len" and temp{a} at the top, then "num" and tit{i}
    /// within each template.
    /// </summary>
    private static string xmlTempListToJosn(){
    	LitJson.JsonData jsonData = new LitJson.JsonData();
    	int len = TxtMain.TEMPJSONLIST.Count;
    	jsonData["len"] = len;
    	for(int a=0;a<len;a++){
			jsonData["temp"+a] = new LitJson.JsonData();
			jsonData["temp"+a]["tempName"] = TEMPJSONLIST[a].tempName;
			jsonData["temp"+a]["showName"] = TEMPJSONLIST[a].showName;
			jsonData["temp"+a]["isCreatCode"] = TEMPJSONLIST[a].isCreatCode;

			jsonData["temp"+a]["isCreatType"] = TEMPJSONLIST[a].isCreatType;
			jsonData["temp"+a]["typeName"] = TEMPJSONLIST[a].typeName;
			jsonData["temp"+a]["typeNum"] = TEMPJSONLIST[a].typeNum;

			// The typeDic string is written only when isCreatType is 1, matching readFile, which
			// reads it only in that case.
			if(TEMPJSONLIST[a].isCreatType==1){
				List<string> keyList=new List<string>(TEMPJSONLIST[a].typeDic.Keys);
				int keyListLen = keyList.Count;
				string tempStr = "";
				for(int i=0;i<keyListLen;i++){
					tempStr += keyList[i]+"="+TEMPJSONLIST[a].typeDic[keyList[i]];
					if(i<keyListLen-1){
						tempStr +=",";
					}
				}
				jsonData["temp"+a]["typeDic"] = tempStr;
			}

			jsonData["temp"+a]["isCreatChildType"] = TEMPJSONLIST[a].isCreatChildType;
			jsonData["temp"+a]["childTypeName"] = TEMPJSONLIST[a].childTypeName;
			jsonData["temp"+a]["childTypeNum"] = TEMPJSONLIST[a].childTypeNum;
			if(TEMPJSONLIST[a].isCreatChildType==1){
				List<string> keyList=new List<string>(TEMPJSONLIST[a].childTypeDic.Keys);
				int keyListLen = keyList.Count;
				string tempStr = "";
				for(int i=0;i<keyListLen;i++){
					// A null inner dictionary is written as a bare "key=", which readFile turns
					// back into null.
					tempStr += keyList[i]+"=";
					if(TEMPJSONLIST[a].childTypeDic[keyList[i]] != null){
						List<string> keyList1=new List<string>(TEMPJSONLIST[a].childTypeDic[keyList[i]].Keys);
						int keyList1Len=keyList1.Count;
						for(int j=0;j<keyList1Len;j++){
							tempStr += keyList1[j]+"@"+TEMPJSONLIST[a].childTypeDic[keyList[i]][keyList1[j]];
							if(j<keyList1Len-1){
								tempStr += "|";
							}
						}
					}
					if(i<keyListLen-1){
						tempStr +=",";
					}
				}
				jsonData["temp"+a]["childTypeDic"] = tempStr;
			}

			int titLen = TEMPJSONLIST[a].titleList.Count;
			jsonData["temp"+a]["num"] = titLen;
			for(int i=0;i<titLen;i++){
				jsonData["temp"+a]["tit"+i] = new LitJson.JsonData();
				jsonData["temp"+a]["tit"+i]["titName"] = TEMPJSONLIST[a].titleList[i].titName;
				jsonData["temp"+a]["tit"+i]["showTitName"] = TEMPJSONLIST[a].titleList[i].showTitName;
				jsonData["temp"+a]["tit"+i]["type"] = TEMPJSONLIST[a].titleList[i].type;
				jsonData["temp"+a]["tit"+i]["msg"] = TEMPJSONLIST[a].titleList[i].msg;
				jsonData["temp"+a]["tit"+i]["mrValue"] = TEMPJSONLIST[a].titleList[i].mrValue;
				jsonData["temp"+a]["tit"+i]["isMust"] = TEMPJSONLIST[a].titleList[i].isMust;
				jsonData["temp"+a]["tit"+i]["isMore"] = TEMPJSONLIST[a].titleList[i].isMore;
				jsonData["temp"+a]["tit"+i]["isKey"] = TEMPJSONLIST[a].titleList[i].isKey;
				jsonData["temp"+a]["tit"+i]["biaoName"] = TEMPJSONLIST[a].titleList[i].biaoName;
			}
		}
		return jsonData.ToJson();
    }

    private void backBtnHandler(GameObject btn,bool isDown){
    	if(!isDown){
    		SceneManager.LoadSceneAsync("EditorMain");
    	}
    }

    private void closeBtnHandler(GameObject btn,bool isDown){
    	if(!isDown){
    		UnityEngine.Application.Quit();
    	}
    }
}
