/*
 * Builds a composite key from choices in two NGUI popup lists. init fills the value popup with
 * each entry's showName and the type popup with glTypeDic's values, then registers the change
 * handlers. Choosing a type refilters the value popup, and choosing a value sets the current
 * entry. The add button appends that entry to keyList, which is then joined into the label and
 * key. init must run before any popup change, because it supplies list and glTypeDic.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tit3ObjClass : MonoBehaviour
{
	public GameObject k;
	public GameObject v;
	public GameObject v_type;
	public GameObject v_txt;
	public GameObject msg;
	public GameObject addBtn;
	public GameObject clearBtn;
	public string key="";
	/// <summary>
	/// Picked entries in the order they were added; the add button does not check for duplicates.
	/// </summary>
	public List<GLListVO> keyList=new List<GLListVO>();
	private List<GLListVO> list = new List<GLListVO>();
	private GLListVO nowVO;
	private Dictionary<string,string> glTypeDic;
    // Use this for initialization
    void Start()
    {
    	UIEventListener.Get(addBtn).onPress=addBtnHandler;
    	UIEventListener.Get(clearBtn).onPress=clearBtnHandler;
    }

    public void init(List<GLListVO> list,Dictionary<string,string> glTypeDic){
    	this.list = list;
    	this.glTypeDic = glTypeDic;
    	int len = list.Count;
    	v.GetComponent<UIPopupList>().items = new List<string>();
    	// The empty first item stands for no pick; childYourFunction clears nowVO when it is
    	// chosen.
    	v.GetComponent<UIPopupList>().AddItem("");
    	for(int i=0;i<len;i++){
    		v.GetComponent<UIPopupList>().AddItem(list[i].showName);
    	}
    	v_type.GetComponent<UIPopupList>().value = "all";
    	v.GetComponent<UIPopupList>().value = "";
    	showPopup();
		setVList();
    }

    private void showPopup(){
    	List<string> dicList = new List<string>(glTypeDic.Keys);
    	int glTypeDicLen = dicList.Count;
    	for(int i=0;i<glTypeDicLen;i++){
    		v_type.GetComponent<UIPopupList>().AddItem(glTypeDic[dicList[i]]);
    	}
    	EventDelegate.Add(v_type.GetComponent<UIPopupList>().onChange, YourFunction);
    	EventDelegate.Add(v.GetComponent<UIPopupList>().onChange, childYourFunction);
    }

    private void YourFunction()
	{
	    //提示：UIPopupList 上没有 OnChange() 回调函数
	    string value = UIPopupList.current.value;
	    if(value == "all"){
	    	v.GetComponent<UIPopupList>().items = new List<string>();
    		v.GetComponent<UIPopupList>().AddItem("");
	    	int listLen = list.Count;
	    	for(int i=0;i<listLen;i++){
	    		v.GetComponent<UIPopupList>().AddItem(list[i].showName);
	    	}
	    }else{
			v.GetComponent<UIPopupList>().items = new List<string>();
    		v.GetComponent<UIPopupList>().AddItem("");
	    	int listLen = list.Count;
	    	for(int i=0;i<listLen;i++){
				// Entries with an empty typeName are left out of every filtered list. Otherwise
				// the entry's typeName is looked up in glTypeDic and its display value is compared
				// with the chosen type.
				if(list[i].typeName!=""){
		    		if(glTypeDic[list[i].typeName] == value){
			    		v.GetComponent<UIPopupList>().AddItem(list[i].showName);
			    	}
		    	}
	    	}
	    }
	    
	}

	private void setVList(){
		string showName = "";
		key = "";
		int keyListLen = keyList.Count;
		// For picks with keys "a" and "b", key becomes "a_b", and the showNames are joined the
		// same way.
		for(int i = 0;i<keyListLen;i++){
			showName += keyList[i].showName;
			key += keyList[i].key;
			if(i != keyListLen-1){
				showName += "_";
				key += "_";
			}
		}
		v_txt.GetComponent<UILabel>().text = showName;
	}

	private void childYourFunction(){
		string value = UIPopupList.current.value;
		if(value == ""){
			nowVO = null;
			return;
		}
	    int listLen = list.Count;
    	// The first entry with a matching showName wins, so a repeated showName always maps to the
    	// earliest entry.
    	for(int i=0;i<listLen;i++){
			if(value == list[i].showName){
    			nowVO = list[i];
    			return;
    		}
    	}
	}

	private void addBtnHandler(GameObject btn,bool isDown){
		// Acts on release only, not on press.
		if(!isDown){
			if(nowVO == null)return;
			keyList.Add(nowVO);
			setVList();
		}
	}

	private void clearBtnHandler(GameObject btn,bool isDown){
		if(!isDown){
			// Resets the key and label directly, without calling setVList.
			keyList = new List<GLListVO>();
			key = "";
			v_txt.GetComponent<UILabel>().text = "";
		}
	}

    // Update is called once per frame
    void Update()
    {

    }
}
