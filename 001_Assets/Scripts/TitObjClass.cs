/*
 * TitleVO holds the descriptive fields for one title entry. TitObjClass only keeps references to a
 * row's name, display-name and message objects and its delete, change, up and down buttons.
 */
using UnityEngine;

public class TitleVO{
	public string titName;
	public string showTitName;
	public int type = 0;
	public int isMust = 0;
	public int isKey = 0;
	public int isMore;
	public string msg="";
	public string mrValue="";
	public string biaoName="";
}

public class TitObjClass : MonoBehaviour
{
	public GameObject titName;
	public GameObject titShowName;
	public GameObject titMsg;
	public GameObject deleteBtn;
	public GameObject changeBtn;
	public GameObject upBtn;
	public GameObject downBtn;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
