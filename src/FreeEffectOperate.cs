using UnityEngine;

[System.Serializable]
public class FreeEffectOperate : MonoBehaviour
{

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void Awake()
	{
		// Destroys the whole object 7.5 seconds after it wakes, so each spawned effect removes
		// itself.
		Destroy(this.gameObject, 7.5f);
	}
}
