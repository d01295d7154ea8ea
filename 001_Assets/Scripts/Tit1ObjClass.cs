using UnityEngine;

public class Tit1ObjClass : MonoBehaviour {

	public GameObject k;
	public GameObject v;
	public GameObject msg;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
