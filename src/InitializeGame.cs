using UnityEngine;

public class InitializeGame : MonoBehaviour {

	public GameObject[] noDestroyObjectList;
	public string startSceneName = "Scene_Login";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// DontDestroyOnLoad must run before LoadLevel so the listed objects survive the switch. Null
	/// entries are skipped.
	/// </summary>
	public void Awake()
	{
		for (int i=0; i<noDestroyObjectList.Length; ++i)
		{
			if (noDestroyObjectList[i]) 
				DontDestroyOnLoad(noDestroyObjectList[i]);
		}

		Application.LoadLevel(startSceneName);
	}


}
