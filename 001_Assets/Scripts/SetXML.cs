/*
 * Edits the rows of one XML data table in a Unity scene built with NGUI widgets. init finds the
 * template in TxtMain.TEMPJSONLIST whose tempName equals the static TEMPNAME, reads
 * WORKURL/xml/<tempName>.xml into itemDicList (one string dictionary per element, with template
 * defaults for absent attributes) and builds one list button per row, and setType then loads every
 * table a column refers to. Selecting a row, or pressing add, fills a form with one widget per
 * template column. Save reads that form back in column order, may sort rows by the key column,
 * rewrites the whole file and reloads it a second later. Popups filter the list by type and child
 * type, and a password panel guards deleting the template or opening the CreatTemp scene.
 */
using System.Xml;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetXML : MonoBehaviour
{

	/// <summary>
	/// Set from outside before this scene loads; when empty, init skips the template lookup and
	/// xmlTempVO stays the instance created below.
	/// </summary>
	public static string TEMPNAME = "";

	public XMLTempVO xmlTempVO = new XMLTempVO();
	/// <summary>
	/// One dictionary per row, keyed by column titName; list button ids and chooseId are indexes
	/// into this list.
	/// </summary>
	public List<Dictionary<string, string>> itemDicList = new List<Dictionary<string, string>>();
	/// <summary>
	/// Rows of each referenced table, keyed by the table name stored in a column's biaoName.
	/// </summary>
	private Dictionary<string, List<GLListVO>> glDic = new Dictionary<string, List<GLListVO>>();
	/// <summary>
	/// The typeDic of each referenced table's own template, passed to the picker widgets with the
	/// rows.
	/// </summary>
	private Dictionary<string, Dictionary<string, string>> glTypeDic = new Dictionary<string, Dictionary<string, string>>();
	/// <summary>
	/// Column whose value labels each list button, and column used as the numeric sort key on save;
	/// each is taken from the last title flagged for it.
	/// </summary>
	private string showKey = "";
	private string keyTitName = "";
	/// <summary>
	/// "-1" means no filter at this level; otherwise these hold typeDic or childTypeDic keys, not
	/// display text.
	/// </summary>
	private string typeKey = "-1";
	private string childTypeKey = "-1";

	private List<GameObject> itemObjList = new List<GameObject>();
	/// <summary>
	/// Holds one form widget per entry of xmlTempVO.titleList, in the same order, which
	/// saveBtnHandler relies on when reading values back by index.
	/// </summary>
	private List<GameObject> titObjList = new List<GameObject>();

	public GameObject closeBtn;
	public GameObject backBtn;
	public GameObject mask;
	public GameObject passWordPanel;
	public GameObject closePWBtn;
	public GameObject inputTxt;
	public GameObject okBtn;
	public GameObject deleteBtn;
	public GameObject changeBtn;
	public GameObject addBtn;
	public GameObject saveBtn;
	public GameObject copyBtn;
	public GameObject deleteItembtn;
	public GameObject typeListObj;
	public GameObject childTypeListObj;
	public GameObject itemTable;
	public GameObject msgTable;
	public GameObject itemObj;
	public GameObject tit1Obj;
	public GameObject tit2Obj;
	public GameObject tit3Obj;

	/// <summary>
	/// -1 means no row is selected.
	/// </summary>
	private int chooseId = -1;
	private bool isFriest = true;
	/// <summary>
	/// 0 when the password panel was opened by the delete button, 1 when it was opened by the
	/// change button.
	/// </summary>
	private int pwType;
	private bool isDelete;
	/// <summary>
	/// True while the form describes a row that is not in itemDicList yet (after add or copy); save
	/// then appends instead of replacing.
	/// </summary>
	private bool isNew;
	// Use this for initialization
	void Start()
	{
		UIEventListener.Get(closeBtn).onPress = closeBtnHandler;
		UIEventListener.Get(backBtn).onPress = backBtnHandler;
		inputTxt.GetComponent<UIInput>().value = "";
		UIEventListener.Get(closePWBtn).onPress = closePWBtnHandler;
		UIEventListener.Get(okBtn).onPress = okBtnHandler;
		UIEventListener.Get(deleteBtn).onPress = deleteBtnHandler;
		UIEventListener.Get(changeBtn).onPress = changeBtnHandler;
		UIEventListener.Get(addBtn).onPress = addBtnHandler;
		UIEventListener.Get(saveBtn).onPress = saveBtnHandler;
		UIEventListener.Get(deleteItembtn).onPress = deleteItembtnHandler;
		UIEventListener.Get(copyBtn).onPress = copyBtnHandler;
		passWordPanel.GetComponent<UIPanel>().alpha = 0;
		// init must run before setType because it resolves xmlTempVO from TEMPNAME, and setType
		// walks that template's columns.
		init();
		setType();
		mask.GetComponent<UIPanel>().alpha = 0;
		// Copy and save stay hidden until a row is selected or add is pressed.
		copyBtn.SetActive(false);
		saveBtn.SetActive(false);
	}

	private void init()
	{
		// Linear search; if no template matches, the previous xmlTempVO is kept.
		if (TEMPNAME != "")
		{
			int num = TxtMain.TEMPJSONLIST.Count;
			for (int i = 0; i < num; i++)
			{
				if (TxtMain.TEMPJSONLIST[i].tempName == TEMPNAME)
				{
					xmlTempVO = TxtMain.TEMPJSONLIST[i];
					break;
				}
			}
		}
		// A missing file leaves itemDicList as it was, so the list is still rebuilt from that
		// data.
		FileInfo outFile = new FileInfo(EditorMain.WORKURL + "/xml/" + xmlTempVO.tempName + ".xml");
		if (outFile.Exists)
		{
			StreamReader sr = outFile.OpenText();
			string line = sr.ReadToEnd();
			sr.Close();
			sr.Dispose();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(line);
			XmlElement xmlElem = xmlDoc.DocumentElement;
			XmlNodeList xmlNodeList2 = xmlElem.GetElementsByTagName("xml");
			itemDicList = new List<Dictionary<string, string>>();
			// Each child element of the root becomes a row whatever its tag name; attributes that
			// match no template column are dropped.
			foreach (XmlElement node2 in xmlElem)
			{
				Dictionary<string, string> d = new Dictionary<string, string>();
				int titleCount = xmlTempVO.titleList.Count;
				for (int j = 0; j < titleCount; j++)
				{
					string titName = xmlTempVO.titleList[j].titName;
					if (node2.HasAttribute(titName))
					{
						d[titName] = node2.GetAttribute(titName);
					}
					else
					{
						// For example, a row without a "count" attribute gets that column's
						// mrValue, so every row has every column key.
						d[titName] = xmlTempVO.titleList[j].mrValue;
					}
					if (xmlTempVO.titleList[j].isMust == 1)
					{
						showKey = titName;
					}
					if (xmlTempVO.titleList[j].isKey == 1)
					{
						keyTitName = titName;
					}
				}
				itemDicList.Add(d);
			}
		}
		showList();
	}

	private void setType()
	{
		int titleCount = xmlTempVO.titleList.Count;
		for (int i = 0; i < titleCount; i++)
		{
			// Only columns with a non-empty biaoName refer to another table; the list is reset
			// first so a missing file leaves it empty.
			if (xmlTempVO.titleList[i].biaoName != "")
			{
				glDic[xmlTempVO.titleList[i].biaoName] = new List<GLListVO>();
				setGLDic(xmlTempVO.titleList[i].biaoName);
			}
		}
		showPopup();
	}

	private void setGLDic(string biaoName)
	{
		// Reads the referenced table's file and reduces each element to a GLListVO built with that
		// table's own template.
		FileInfo outFile = new FileInfo(EditorMain.WORKURL + "/xml/" + biaoName + ".xml");
		if (outFile.Exists)
		{
			StreamReader sr = outFile.OpenText();
			string line = sr.ReadToEnd();
			sr.Close();
			sr.Dispose();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(line);
			XmlElement xmlElem = xmlDoc.DocumentElement;
			XmlNodeList xmlNodeList2 = xmlElem.GetElementsByTagName("xml");
			// If no template has this name, an empty XMLTempVO is used in its place.
			int num = TxtMain.TEMPJSONLIST.Count;
			XMLTempVO xmlTempVO2 = new XMLTempVO();
			for (int j = 0; j < num; j++)
			{
				if (TxtMain.TEMPJSONLIST[j].tempName == biaoName)
				{
					xmlTempVO2 = TxtMain.TEMPJSONLIST[j];
					break;
				}
			}
			glTypeDic[biaoName] = xmlTempVO2.typeDic;
			foreach (XmlElement node2 in xmlElem)
			{
				int titleCount = xmlTempVO2.titleList.Count;
				GLListVO gLListVO = new GLListVO();
				for (int i = 0; i < titleCount; i++)
				{
					string titName = xmlTempVO2.titleList[i].titName;
					_ = xmlTempVO2.titleList[i].showTitName;
					// showName comes from the column flagged isMust, key from the column flagged
					// isKey, and typeName from the column named by the template's typeName; when
					// several columns carry a flag, the last one wins.
					if (xmlTempVO2.titleList[i].isMust == 1)
					{
						gLListVO.showName = node2.GetAttribute(titName);
					}
					if (xmlTempVO2.titleList[i].isKey == 1)
					{
						gLListVO.key = node2.GetAttribute(titName);
					}
					if (xmlTempVO2.typeName != "" && xmlTempVO2.typeName == titName)
					{
						gLListVO.typeName = node2.GetAttribute(titName);
					}
				}
				glDic[biaoName].Add(gLListVO);
			}
		}
	}

	private void clearItemObjList()
	{
		// Destroys every list button and starts a new list, so showList can rebuild from scratch.
		int count = itemObjList.Count;
		for (int i = 0; i < count; i++)
		{
			Destroy(itemObjList[i].gameObject);
		}
		itemObjList = new List<GameObject>();
	}

	private void showList()
	{
		clearItemObjList();
		// With no type filter every row is shown; with only a type the row's typeName column must
		// equal typeKey; with both, the childTypeName column must also equal childTypeKey.
		if (typeKey == "-1")
		{
			int count = itemDicList.Count;
			for (int i = 0; i < count; i++)
			{
				// The row's index in itemDicList is passed, not its position in the filtered list,
				// so a selection maps straight back to its row.
				creatItemObj(itemDicList[i][showKey], i);
			}
		}
		else if (childTypeKey == "-1")
		{
			int count2 = itemDicList.Count;
			for (int j = 0; j < count2; j++)
			{
				if (itemDicList[j][xmlTempVO.typeName] == typeKey)
				{
					creatItemObj(itemDicList[j][showKey], j);
				}
			}
		}
		else
		{
			int count3 = itemDicList.Count;
			for (int k = 0; k < count3; k++)
			{
				if (itemDicList[k][xmlTempVO.typeName] == typeKey && itemDicList[k][xmlTempVO.childTypeName] == childTypeKey)
				{
					creatItemObj(itemDicList[k][showKey], k);
				}
			}
		}
		// Lays the new buttons out again after the children change.
		itemTable.GetComponent<UITable>().Reposition();
	}

	private void creatItemObj(string name, int id)
	{
		GameObject obj = Instantiate(itemObj, transform.position, Quaternion.identity);
		obj.transform.parent = itemTable.transform;
		obj.transform.localPosition = new Vector3(0, 0, 0);
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		obj.GetComponent<BtnClass>().label.GetComponent<UILabel>().text = name;
		obj.GetComponent<BtnClass>().id = id;
		UIEventListener.Get(obj).onPress = btnObjHandler;
		itemObjList.Add(obj);
	}

	private void btnObjHandler(GameObject btn, bool isDown)
	{
		// onPress fires on both press and release; the handler only acts on release.
		if (!isDown)
		{
			isNew = false;
			int count = itemObjList.Count;
			for (int i = 0; i < count; i++)
			{
				if (itemObjList[i] == btn)
				{
					// Records the row index and dims the chosen button to half alpha while every
					// other button returns to full alpha.
					chooseId = itemObjList[i].GetComponent<BtnClass>().id;
					itemObjList[i].GetComponent<BtnClass>().ban.GetComponent<UISprite>().alpha = 0.5f;
					showTitObjList();
					saveBtn.SetActive(true);
				}
				else
				{
					itemObjList[i].GetComponent<BtnClass>().ban.GetComponent<UISprite>().alpha = 1f;
				}
			}
			// Copy becomes available only once a saved row is shown in the form.
			copyBtn.SetActive(true);
		}
	}

	private void showPopup()
	{
		// Adds the display texts of typeDic to the type popup; the keys are recovered later by a
		// reverse lookup on that text.
		List<string> list = new List<string>(xmlTempVO.typeDic.Keys);
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			typeListObj.GetComponent<UIPopupList>().AddItem(xmlTempVO.typeDic[list[i]]);
		}
		EventDelegate.Add(typeListObj.GetComponent<UIPopupList>().onChange, YourFunction);
		EventDelegate.Add(childTypeListObj.GetComponent<UIPopupList>().onChange, childYourFunction);
	}

	private void YourFunction()
	{
		// Reacts to a type popup change: "all" clears the type filter; any other text is mapped
		// back to its typeDic key.
		string value = UIPopupList.current.value;
		if (value == "all")
		{
			typeKey = "-1";
			childTypeListObj.GetComponent<UIPopupList>().items = new List<string>();
			childTypeListObj.GetComponent<UIPopupList>().AddItem("all");
			childTypeListObj.GetComponent<UIPopupList>().value = "all";
			showList();
		}
		else
		{
			List<string> list = new List<string>(xmlTempVO.typeDic.Keys);
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				// Matches display text, so if two keys share one text the first in key order is
				// chosen; showList runs only when a match is found.
				if (value == xmlTempVO.typeDic[list[i]])
				{
					typeKey = list[i];
					showList();
					break;
				}
			}
			// The child popup is rebuilt as "all" plus the child types listed under the new
			// typeKey, if childTypeDic has that key.
			childTypeListObj.GetComponent<UIPopupList>().items = new List<string>();
			childTypeListObj.GetComponent<UIPopupList>().AddItem("all");
			childTypeListObj.GetComponent<UIPopupList>().value = "all";
			if (xmlTempVO.childTypeDic.ContainsKey(typeKey))
			{
				List<string> list2 = new List<string>(xmlTempVO.childTypeDic[typeKey].Keys);
				int count2 = list2.Count;
				for (int j = 0; j < count2; j++)
				{
					string item = xmlTempVO.childTypeDic[typeKey][list2[j]];
					childTypeListObj.GetComponent<UIPopupList>().AddItem(item);
				}
			}
		}
	}

	/// <summary>
	/// Same reverse lookup as YourFunction, but in the child types of the current typeKey.
	/// </summary>
	private void childYourFunction()
	{
		string value = UIPopupList.current.value;
		if (value == "all")
		{
			childTypeKey = "-1";
			showList();
			return;
		}
		List<string> list = new List<string>(xmlTempVO.childTypeDic[typeKey].Keys);
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			string text = xmlTempVO.childTypeDic[typeKey][list[i]];
			if (value == text)
			{
				childTypeKey = list[i];
				showList();
				break;
			}
		}
	}

	/// <summary>
	/// Rebuilds the form: a plain input when a column refers to no table, a single-pick widget when
	/// isMore is 0, a multi-pick widget otherwise.
	/// </summary>
	private void showTitObjList()
	{
		removeTitObjList();
		int count = xmlTempVO.titleList.Count;
		for (int i = 0; i < count; i++)
		{
			GameObject value;
			if (xmlTempVO.titleList[i].biaoName == "")
			{
				value = creatTit1Obj(xmlTempVO.titleList[i]);
			}
			else if (xmlTempVO.titleList[i].isMore == 0)
			{
				value = creatTit2Obj(xmlTempVO.titleList[i]);
			}
			else
			{
				value = creatTit3Obj(xmlTempVO.titleList[i]);
			}
			titObjList.Add(value);
		}
		msgTable.GetComponent<UITable>().Reposition();
		// Scrolls the form back to its start after rebuilding it.
		msgTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	private GameObject creatTit1Obj(TitleVO titleVO)
	{
		GameObject gameObject = Instantiate(tit1Obj, base.transform.position, Quaternion.identity);
		gameObject.transform.parent = msgTable.transform;
		gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.GetComponent<Tit1ObjClass>().k.GetComponent<UILabel>().text = titleVO.showTitName;
		// A new row shows the column default; an existing row shows its stored value, falling back
		// to the default if the key is absent.
		if (isNew)
		{
			gameObject.GetComponent<Tit1ObjClass>().v.GetComponent<UIInput>().value = titleVO.mrValue;
		}
		else if (itemDicList[chooseId].ContainsKey(titleVO.titName))
		{
			gameObject.GetComponent<Tit1ObjClass>().v.GetComponent<UIInput>().value = itemDicList[chooseId][titleVO.titName];
		}
		else
		{
			gameObject.GetComponent<Tit1ObjClass>().v.GetComponent<UIInput>().value = titleVO.mrValue;
		}
		gameObject.GetComponent<Tit1ObjClass>().msg.GetComponent<UILabel>().text = titleVO.msg;
		return gameObject;
	}

	private GameObject creatTit2Obj(TitleVO titleVO)
	{
		GameObject gameObject = Instantiate(tit2Obj, base.transform.position, Quaternion.identity);
		gameObject.transform.parent = msgTable.transform;
		gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.GetComponent<Tit2ObjClass>().k.GetComponent<UILabel>().text = titleVO.showTitName;
		// For an existing row, the stored key is looked up among the referenced rows to get the
		// text to preselect; with no match, an empty name is passed.
		if (isNew)
		{
			gameObject.GetComponent<Tit2ObjClass>().init(glDic[titleVO.biaoName], glTypeDic[titleVO.biaoName]);
		}
		else
		{
			string showName = "";
			int count = glDic[titleVO.biaoName].Count;
			for (int i = 0; i < count; i++)
			{
				if (itemDicList[chooseId][titleVO.titName] == glDic[titleVO.biaoName][i].key)
				{
					showName = glDic[titleVO.biaoName][i].showName;
					break;
				}
			}
			gameObject.GetComponent<Tit2ObjClass>().init(glDic[titleVO.biaoName], glTypeDic[titleVO.biaoName], showName);
		}
		gameObject.GetComponent<Tit2ObjClass>().msg.GetComponent<UILabel>().text = titleVO.msg;
		return gameObject;
	}

	private GameObject creatTit3Obj(TitleVO titleVO)
	{
		GameObject gameObject = Instantiate(tit3Obj, base.transform.position, Quaternion.identity);
		gameObject.transform.parent = msgTable.transform;
		gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.GetComponent<Tit3ObjClass>().k.GetComponent<UILabel>().text = titleVO.showTitName;
		// A stored value such as "3_7" is split on '_' and each part is matched to a referenced
		// row by key; parts with no match are dropped.
		if (!isNew)
		{
			string[] array = itemDicList[chooseId][titleVO.titName].Split('_');
			int num = array.Length;
			for (int i = 0; i < num; i++)
			{
				int count = glDic[titleVO.biaoName].Count;
				for (int j = 0; j < count; j++)
				{
					if (array[i] == glDic[titleVO.biaoName][j].key)
					{
						gameObject.GetComponent<Tit3ObjClass>().keyList.Add(glDic[titleVO.biaoName][j]);
						break;
					}
				}
			}
		}
		// keyList is filled before init so the widget starts with the stored picks.
		gameObject.GetComponent<Tit3ObjClass>().init(glDic[titleVO.biaoName], glTypeDic[titleVO.biaoName]);
		gameObject.GetComponent<Tit3ObjClass>().msg.GetComponent<UILabel>().text = titleVO.msg;
		return gameObject;
	}

	private void removeTitObjList()
	{
		int count = titObjList.Count;
		for (int i = 0; i < count; i++)
		{
			Destroy(titObjList[i].gameObject);
		}
		titObjList = new List<GameObject>();
	}

	private void Update()
	{
		// Set one second after the template is deleted; from then on every frame asks to load the
		// TxtMain scene.
		if (isDelete)
		{
			SceneManager.LoadSceneAsync("TxtMain");
		}
	}

	private void addBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown)
		{
			// Clears every selection highlight and rebuilds the form with defaults; chooseId is
			// kept.
			isNew = true;
			int count = itemObjList.Count;
			for (int i = 0; i < count; i++)
			{
				itemObjList[i].GetComponent<BtnClass>().ban.GetComponent<UISprite>().alpha = 1f;
			}
			showTitObjList();
			copyBtn.SetActive(false);
			saveBtn.SetActive(true);
		}
	}

	private void saveBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown)
		{
			// Nothing to save when no row is selected and no new row is being made.
			if (!isNew && chooseId == -1)
			{
				return;
			}
			saveBtn.SetActive(false);
			mask.GetComponent<UIPanel>().alpha = 1f;
			int titleCount = xmlTempVO.titleList.Count;
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// Reads titObjList by the same index as titleList, casting each widget to the kind
			// showTitObjList chose for that column.
			for (int i = 0; i < titleCount; i++)
			{
				if (xmlTempVO.titleList[i].biaoName == "")
				{
					dictionary[xmlTempVO.titleList[i].titName] = titObjList[i].GetComponent<Tit1ObjClass>().v.GetComponent<UIInput>().value;
				}
				else if (xmlTempVO.titleList[i].isMore == 0)
				{
					dictionary[xmlTempVO.titleList[i].titName] = titObjList[i].GetComponent<Tit2ObjClass>().key;
				}
				else
				{
					dictionary[xmlTempVO.titleList[i].titName] = titObjList[i].GetComponent<Tit3ObjClass>().key;
				}
			}
			if (isNew)
			{
				itemDicList.Add(dictionary);
			}
			else
			{
				itemDicList[chooseId] = dictionary;
			}
			// Pairwise exchange sort, ascending by the key column parsed as int; int.Parse throws
			// FormatException on text that is not an integer.
			if (keyTitName != "")
			{
				titleCount = itemDicList.Count;
				for (int j = 0; j < titleCount; j++)
				{
					for (int k = j + 1; k < titleCount; k++)
					{
						// For example, keys 3,1,2 become 1,2,3 after the swaps (3,1), (3,2) and
						// (2,3).
						if (int.Parse(itemDicList[j][keyTitName]) > int.Parse(itemDicList[k][keyTitName]))
						{
							Dictionary<string, string> value = itemDicList[j];
							itemDicList[j] = itemDicList[k];
							itemDicList[k] = value;
							if (dictionary == itemDicList[k])
							{
								chooseId = k;
							}
						}
					}
				}
			}
			// Finds the saved row again by reference after sorting, so the selection follows it.
			chooseId = itemDicList.IndexOf(dictionary);
			isNew = false;
			creatXML();
		}
	}

	/// <summary>
	/// Writes the file, then reloads it a second later through reInit, which re-reads the file and
	/// rebuilds the list.
	/// </summary>
	private void creatXML()
	{
		if (!Directory.Exists(EditorMain.WORKURL + "/xml"))
		{
			Directory.CreateDirectory(EditorMain.WORKURL + "/xml");
		}
		string contents = dicListToXML();
		File.WriteAllText(EditorMain.WORKURL + "/xml/" + xmlTempVO.tempName + ".xml", contents);
		Invoke("reInit", 1f);
	}

	private void reInit()
	{
		// init reloads itemDicList from disk and rebuilds the list; the mask stays up until this
		// runs.
		init();
		copyBtn.SetActive(true);
		mask.GetComponent<UIPanel>().alpha = 0f;
	}

	/// <summary>
	/// Writes a root element named xml with one item element per row, one attribute per dictionary
	/// key in the dictionary's key order.
	/// </summary>
	private string dicListToXML()
	{
		string text = "";
		text += "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n";
		text += "<xml>\n";
		int count = itemDicList.Count;
		for (int i = 0; i < count; i++)
		{
			List<string> list = new List<string>(itemDicList[i].Keys);
			int count2 = list.Count;
			text += "<item ";
			for (int j = 0; j < count2; j++)
			{
				// Values are escaped with SecurityElement.Escape; attribute names are written as
				// they are.
				text = text + list[j] + "=\"" + System.Security.SecurityElement.Escape(itemDicList[i][list[j]]) + "\"";
				if (j != count2 - 1)
				{
					text += " ";
				}
			}
			text += "/>\n";
		}
		return text + "</xml>\n";
	}

	private string dicListToTxt()
	{
		string text = "";
		text += "#start\n";
		int count = itemDicList.Count;
		if (count == 0)
		{
			return "";
		}
		List<string> list = new List<string>(itemDicList[0].Keys);
		int count2 = list.Count;
		int titleCount = xmlTempVO.titleList.Count;
		for (int i = 0; i < count2; i++)
		{
			for (int j = 0; j < titleCount; j++)
			{
				if (xmlTempVO.titleList[j].titName == list[i])
				{
					text += xmlTempVO.titleList[j].type;
					if (i == count2 - 1)
					{
						text += "\n";
					}
					else
					{
						text += "\t";
					}
				}
			}
		}
		for (int k = 0; k < count2; k++)
		{
			text += list[k];
			if (k == count2 - 1)
			{
				text += "\n";
			}
			else
			{
				text += "\t";
			}
		}
		for (int l = 0; l < count; l++)
		{
			for (int m = 0; m < count2; m++)
			{
				text += itemDicList[l][list[m]];
				if (m == count2 - 1)
				{
					text += "\n";
				}
				else
				{
					text += "\t";
				}
			}
		}
		return text + "#end";
	}

	private void deleteItembtnHandler(GameObject btn, bool isDown)
	{
		// Deletes the selected row only when it is a saved row with an index inside the list, then
		// rewrites the file.
		if (!isDown && !isNew && chooseId >= 0 && chooseId < itemDicList.Count)
		{
			mask.GetComponent<UIPanel>().alpha = 1f;
			itemDicList.RemoveAt(chooseId);
			chooseId = -1;
			creatXML();
		}
	}

	private void copyBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown && !isNew)
		{
			// Keeps the form as it is but marks it new, so the next save appends these values as a
			// new row.
			isNew = true;
			copyBtn.SetActive(false);
			saveBtn.SetActive(true);
			msgTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		}
	}

	private void changeBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown)
		{
			pwType = 1;
			passWordPanel.GetComponent<UIPanel>().alpha = 1f;
		}
	}

	private void deleteBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown)
		{
			pwType = 0;
			passWordPanel.GetComponent<UIPanel>().alpha = 1f;
		}
	}

	private void okBtnHandler(GameObject btn, bool isDown)
	{
		// Proceeds only when the typed text equals the fixed string compared here; pwType decides
		// which action runs.
		if (!isDown && inputTxt.GetComponent<UIInput>().value == "111")
		{
			if (pwType == 0)
			{
				// Removes the entry whose tempName matches TEMPNAME, saves the list with
				// TxtMain.creatTxt, and leaves the scene one second later through deleteHandler
				// and Update.
				int count = TxtMain.TEMPJSONLIST.Count;
				for (int i = 0; i < count; i++)
				{
					if (TxtMain.TEMPJSONLIST[i].tempName == TEMPNAME)
					{
						TxtMain.TEMPJSONLIST.RemoveAt(i);
						TxtMain.creatTxt();
						mask.GetComponent<UIPanel>().alpha = 1f;
						Invoke("deleteHandler", 1f);
						return;
					}
				}
			}
			else
			{
				// Passes the template name to the CreatTemp scene before loading it.
				CreatTemp.TEMPNAME = TEMPNAME;
				SceneManager.LoadSceneAsync("CreatTemp");
			}
		}
	}

	private void deleteHandler()
	{
		isDelete = true;
	}

	private void closePWBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown)
		{
			// Clears the typed text so it is not kept for the next time the panel opens.
			inputTxt.GetComponent<UIInput>().value = "";
			passWordPanel.GetComponent<UIPanel>().alpha = 0;
		}
	}

	private void backBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown)
		{
			SceneManager.LoadSceneAsync("TxtMain");
		}
	}

	private void closeBtnHandler(GameObject btn, bool isDown)
	{
		if (!isDown)
		{
			Application.Quit();
		}
	}
}
