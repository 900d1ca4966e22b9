using UnityEngine;

[System.Serializable]
public class splashScreen : MonoBehaviour
{
    // Use this for initialization
    public void  Start (){
		// Loads the scene at build index 1 straight away, so the splash lasts only as long as this
		// scene takes to load.
		Application.LoadLevel (1);
	}
	
	// Update is called once per frame
	public void  Update (){
	
	}


}
