/*
 * Lets the user pick one GLListVO entry from the popup v, optionally narrowed by a type chosen in
 * the popup v_type, and keeps the chosen entry's key in key. init must run first: it fills v with
 * every entry behind a blank first item, presets the selection and key, then showPopup fills
 * v_type from the type dictionary and hooks both change handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tit2ObjClass : MonoBehaviour {

	public GameObject k;
	public GameObject v_type;
	public GameObject v;
	public GameObject msg;

	public string key = "";

	private List<GLListVO> list = new List<GLListVO>();

    private Dictionary<string, string> glTypeDic;

	// Use this for initialization
	void Start () {
		
	}

	public void init(List<GLListVO> list, Dictionary<string, string> glTypeDic, string showName = "")
	{
		this.list = list;
        this.glTypeDic = glTypeDic;

        int count = list.Count;
		v.GetComponent<UIPopupList>().items = new List<string>();
		v.GetComponent<UIPopupList>().AddItem("");
		v.GetComponent<UIPopupList>().value = showName;
		for (int i = 0; i < count; i++)
		{
			v.GetComponent<UIPopupList>().AddItem(list[i].showName);
			// key changes only when showName matches an entry; otherwise it keeps its previous
			// value.
			if (showName != "" && showName == list[i].showName)
			{
				key = list[i].key;
			}
		}
        v_type.GetComponent<UIPopupList>().value = "all";
        showPopup();
    }

    private void showPopup()
    {
        List<string> list = new List<string>(glTypeDic.Keys);
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
			// The popup shows the dictionary's values, while entries store the dictionary key in
			// typeName; YourFunction maps between the two.
			v_type.GetComponent<UIPopupList>().AddItem(glTypeDic[list[i]]);
        }
        EventDelegate.Add(v_type.GetComponent<UIPopupList>().onChange, YourFunction);
        EventDelegate.Add(v.GetComponent<UIPopupList>().onChange, childYourFunction);
    }

    private void YourFunction()
    {
        string value = UIPopupList.current.value;
        if (value == "all")
        {
            v.GetComponent<UIPopupList>().items = new List<string>();
            v.GetComponent<UIPopupList>().AddItem("");
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
				v.GetComponent<UIPopupList>().AddItem(list[i].showName);
			}
        }
        else
        {
            v.GetComponent<UIPopupList>().items = new List<string>();
            v.GetComponent<UIPopupList>().AddItem("");
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                // Entries with an empty typeName are hidden under any type filter; a non-empty
                // typeName missing from glTypeDic makes the indexer throw KeyNotFoundException.
                if (list[i].typeName != "" && glTypeDic[list[i].typeName] == value)
                {
                    v.GetComponent<UIPopupList>().AddItem(list[i].showName);
                }
            }
        }
    }

    private void childYourFunction()
    {
        string value = UIPopupList.current.value;
		if (value == "")
		{
			key = "";
			return;
		}
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
			// With duplicate show names, the first match in list order supplies the key.
			if (value == list[i].showName)
			{
				key = list[i].key;
				return;
			}
        }
	}

    // Update is called once per frame
    void Update () {
		
	}
}
