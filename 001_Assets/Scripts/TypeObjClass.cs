using UnityEngine;

public class TypeObjClass : MonoBehaviour
{
	public GameObject k;
	public GameObject v;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
