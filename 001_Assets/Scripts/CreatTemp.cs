/*
 * Edits one XML template and then returns to the TxtMain scene. Start looks up TEMPNAME in
 * TxtMain.TEMPJSONLIST, or starts a new XMLTempVO, then fills the name inputs, type rows and title
 * rows. A single form edits titles: OK adds a title or replaces the one chosen with a row's change
 * button, and delete, up and down act on the title list. After each change the title rows are
 * rebuilt so a row's index matches its list index. Saving reads the names and type rows back,
 * appends the template if it is new, calls TxtMain.creatTxt, clears TEMPNAME and loads TxtMain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// XML工具的“新建模板”场景脚本：新建模板，或修改 TEMPNAME 指定的模板（名字、显示名、标题、类型），保存后回到 TxtMain
/// </summary>
public class CreatTemp : MonoBehaviour
{
	/// <summary>
	/// Read once in Start; an empty or unmatched name means a new template. It is reset to empty on
	/// both save and back.
	/// </summary>
	public static string TEMPNAME = "";

	public GameObject backBtn;
	public GameObject saveBtn;
	public GameObject tempNameInput;
	public GameObject showNameInput;
	//标题编辑
	public GameObject titNameInput;
	public GameObject showTitNameInput;
	public GameObject typeInput;
	public GameObject msgInput;
	public GameObject mrValueInput;
	public GameObject biaoNameInput;
	public GameObject isMustToggle;
	public GameObject isKeyToggle;
	public GameObject isMoreToggle;
	public GameObject titOkBtn;
	public GameObject titTable;
	public GameObject titObj;
	//类型
	public GameObject typeNameInput;
	public GameObject addTypeBtn;
	public GameObject typeTable;
	public GameObject typeObj;

	private XMLTempVO xmlTempVO;
	/// <summary>
	/// True until Start finds a matching template; decides whether save appends to
	/// TxtMain.TEMPJSONLIST.
	/// </summary>
	private bool isNew;
	/// <summary>
	/// Index of the title loaded into the form by a change button; -1 means OK appends. It is reset
	/// after each list change because indexes shift.
	/// </summary>
	private int changeId = -1;
	/// <summary>
	/// Row i always shows titleList[i], since showTitObjList rebuilds the whole list; getTitId
	/// relies on this.
	/// </summary>
	private List<GameObject> titObjList = new List<GameObject>();
	/// <summary>
	/// Type rows are only ever added, never rebuilt or removed here; save reads every row in this
	/// list.
	/// </summary>
	private List<GameObject> typeObjList = new List<GameObject>();

	void Start()
	{
		UIEventListener.Get(backBtn).onPress = backBtnHandler;
		UIEventListener.Get(saveBtn).onPress = saveBtnHandler;
		UIEventListener.Get(titOkBtn).onPress = titOkBtnHandler;
		UIEventListener.Get(addTypeBtn).onPress = addTypeBtnHandler;

		isNew = true;
		xmlTempVO = new XMLTempVO();
		int len = TxtMain.TEMPJSONLIST.Count;
		// Takes the first template whose tempName equals TEMPNAME. With the default empty
		// TEMPNAME, an entry with an empty tempName would also match.
		for(int i=0;i<len;i++){
			if(TxtMain.TEMPJSONLIST[i].tempName==TEMPNAME){
				xmlTempVO = TxtMain.TEMPJSONLIST[i];
				isNew = false;
				break;
			}
		}
		tempNameInput.GetComponent<UIInput>().value = xmlTempVO.tempName;
		showNameInput.GetComponent<UIInput>().value = xmlTempVO.showName;
		typeNameInput.GetComponent<UIInput>().value = xmlTempVO.typeName;
		// Type rows are built once from typeDic; from then on the rows, not typeDic, are the
		// source read at save.
		foreach(KeyValuePair<string,string> kv in xmlTempVO.typeDic){
			creatTypeObj(kv.Key,kv.Value);
		}
		showTitObjList();
	}

	/// <summary>
	/// Destroys every existing title row and creates one per title in list order, wiring the same
	/// four handlers to each.
	/// </summary>
	private void showTitObjList(){
		for(int i=0;i<titObjList.Count;i++){
			Destroy(titObjList[i]);
		}
		titObjList = new List<GameObject>();
		int len = xmlTempVO.titleList.Count;
		for(int i=0;i<len;i++){
			GameObject obj = Instantiate(titObj,transform.position,Quaternion.identity);
			// Assigning transform.parent keeps world scale, so local scale is reset to 1 so the
			// row keeps its prefab size under the table.
			obj.transform.parent = titTable.transform;
			obj.transform.localScale = new Vector3(1f,1f,1f);
			TitObjClass tit = obj.GetComponent<TitObjClass>();
			tit.titName.GetComponent<UILabel>().text = xmlTempVO.titleList[i].titName;
			tit.titShowName.GetComponent<UILabel>().text = xmlTempVO.titleList[i].showTitName;
			tit.titMsg.GetComponent<UILabel>().text = xmlTempVO.titleList[i].msg;
			// The handlers receive only the pressed button; getTitId maps it back to the title
			// index.
			UIEventListener.Get(tit.deleteBtn).onPress = deleteTitHandler;
			UIEventListener.Get(tit.changeBtn).onPress = changeTitHandler;
			UIEventListener.Get(tit.upBtn).onPress = upTitHandler;
			UIEventListener.Get(tit.downBtn).onPress = downTitHandler;
			titObjList.Add(obj);
		}
		titTable.GetComponent<UITable>().Reposition();
	}

	/// <summary>
	/// Used for both stored pairs and the add button, which passes empty strings; each call appends
	/// a row and re-lays out the table.
	/// </summary>
	private void creatTypeObj(string k,string v){
		GameObject obj = Instantiate(typeObj,transform.position,Quaternion.identity);
		obj.transform.parent = typeTable.transform;
		obj.transform.localScale = new Vector3(1f,1f,1f);
		obj.GetComponent<TypeObjClass>().k.GetComponent<UIInput>().value = k;
		obj.GetComponent<TypeObjClass>().v.GetComponent<UIInput>().value = v;
		typeObjList.Add(obj);
		typeTable.GetComponent<UITable>().Reposition();
	}

	//标题行上按下的按钮是第几个标题的
	private int getTitId(GameObject btn){
		// Scans every row and compares the pressed object with each of its four buttons, returning
		// the first row that owns it.
		for(int i=0;i<titObjList.Count;i++){
			TitObjClass tit = titObjList[i].GetComponent<TitObjClass>();
			if(tit.deleteBtn==btn || tit.changeBtn==btn || tit.upBtn==btn || tit.downBtn==btn){
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Copies a title into the form; flags stored as ints show as ticked only when equal to 1.
	/// Passing new TitleVO() clears the form.
	/// </summary>
	private void setTitInputs(TitleVO titvo){
		titNameInput.GetComponent<UIInput>().value = titvo.titName;
		showTitNameInput.GetComponent<UIInput>().value = titvo.showTitName;
		typeInput.GetComponent<UIInput>().value = titvo.type.ToString();
		msgInput.GetComponent<UIInput>().value = titvo.msg;
		mrValueInput.GetComponent<UIInput>().value = titvo.mrValue;
		biaoNameInput.GetComponent<UIInput>().value = titvo.biaoName;
		isMustToggle.GetComponent<UIToggle>().value = titvo.isMust==1;
		isKeyToggle.GetComponent<UIToggle>().value = titvo.isKey==1;
		isMoreToggle.GetComponent<UIToggle>().value = titvo.isMore==1;
	}

	private void titOkBtnHandler(GameObject btn,bool isDown){
		// Like every handler here, it acts on release (isDown false), not on press.
		if(!isDown){
			TitleVO titvo = new TitleVO();
			titvo.titName = titNameInput.GetComponent<UIInput>().value;
			titvo.showTitName = showTitNameInput.GetComponent<UIInput>().value;
			// If the type text is not an integer, TryParse sets type to 0; for example, "abc"
			// stores 0.
			int.TryParse(typeInput.GetComponent<UIInput>().value,out titvo.type);
			titvo.msg = msgInput.GetComponent<UIInput>().value;
			titvo.mrValue = mrValueInput.GetComponent<UIInput>().value;
			titvo.biaoName = biaoNameInput.GetComponent<UIInput>().value;
			titvo.isMust = isMustToggle.GetComponent<UIToggle>().value?1:0;
			titvo.isKey = isKeyToggle.GetComponent<UIToggle>().value?1:0;
			titvo.isMore = isMoreToggle.GetComponent<UIToggle>().value?1:0;
			// A title with no name is ignored, and the form and changeId are left as they were.
			if(titvo.titName==""){
				return;
			}
			// Replaces the title chosen with a change button in place; otherwise the new title
			// goes to the end.
			if(changeId>=0){
				xmlTempVO.titleList[changeId] = titvo;
			}else{
				xmlTempVO.titleList.Add(titvo);
			}
			changeId = -1;
			setTitInputs(new TitleVO());
			showTitObjList();
		}
	}

	private void changeTitHandler(GameObject btn,bool isDown){
		if(!isDown){
			// Only loads the title into the form; the list is not changed until OK is pressed.
			changeId = getTitId(btn);
			setTitInputs(xmlTempVO.titleList[changeId]);
		}
	}

	private void deleteTitHandler(GameObject btn,bool isDown){
		if(!isDown){
			// Deleting shifts later indexes, so a pending change index is cleared before rows are
			// rebuilt.
			xmlTempVO.titleList.RemoveAt(getTitId(btn));
			changeId = -1;
			showTitObjList();
		}
	}

	private void upTitHandler(GameObject btn,bool isDown){
		if(!isDown){
			moveTit(getTitId(btn),-1);
		}
	}

	private void downTitHandler(GameObject btn,bool isDown){
		if(!isDown){
			moveTit(getTitId(btn),1);
		}
	}

	/// <summary>
	/// Swaps a title with its neighbour; moves past either end do nothing. For example, in a 3-item
	/// list id 0 with step -1 gives to -1 and returns, while id 1 with step -1 swaps items 0 and 1.
	/// </summary>
	private void moveTit(int id,int step){
		int to = id+step;
		if(to<0 || to>=xmlTempVO.titleList.Count){
			return;
		}
		TitleVO titvo = xmlTempVO.titleList[id];
		xmlTempVO.titleList[id] = xmlTempVO.titleList[to];
		xmlTempVO.titleList[to] = titvo;
		changeId = -1;
		showTitObjList();
	}

	private void addTypeBtnHandler(GameObject btn,bool isDown){
		if(!isDown){
			creatTypeObj("","");
		}
	}

	private void saveBtnHandler(GameObject btn,bool isDown){
		if(!isDown){
			string tempName = tempNameInput.GetComponent<UIInput>().value;
			// Without a template name nothing is saved and the scene stays open.
			if(tempName==""){
				return;
			}
			xmlTempVO.tempName = tempName;
			xmlTempVO.showName = showNameInput.GetComponent<UIInput>().value;
			xmlTempVO.typeName = typeNameInput.GetComponent<UIInput>().value;
			// typeDic is rebuilt from the rows. Rows with an empty key are skipped, and for a
			// repeated key the later row wins because the indexer overwrites.
			xmlTempVO.typeDic = new Dictionary<string, string>();
			for(int i=0;i<typeObjList.Count;i++){
				string k = typeObjList[i].GetComponent<TypeObjClass>().k.GetComponent<UIInput>().value;
				if(k!=""){
					xmlTempVO.typeDic[k] = typeObjList[i].GetComponent<TypeObjClass>().v.GetComponent<UIInput>().value;
				}
			}
			// 1 when at least one type pair was kept, else 0.
			xmlTempVO.isCreatType = xmlTempVO.typeDic.Count>0?1:0;
			// A template found in Start came from the list, so only a new one is appended.
			if(isNew){
				TxtMain.TEMPJSONLIST.Add(xmlTempVO);
			}
			TxtMain.creatTxt();
			TEMPNAME = "";
			SceneManager.LoadSceneAsync("TxtMain");
		}
	}

	private void backBtnHandler(GameObject btn,bool isDown){
		// Leaves without reading the name, display name or type rows back into the template.
		if(!isDown){
			TEMPNAME = "";
			SceneManager.LoadSceneAsync("TxtMain");
		}
	}
}
