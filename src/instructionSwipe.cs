using UnityEngine;

[System.Serializable]
public class instructionSwipe : MonoBehaviour
{
    // Use this for initialization
    public void  Start (){
	
	}
	
	// Update is called once per frame
	public void  Update (){
	
	}
    
    /// <summary>
    /// An invisible button over the main area: the first tap anywhere there removes the instruction
    /// overlay for good.
    /// </summary>
    public void  OnGUI (){
        if (GUI.Button (new Rect (0, 0, Screen.width - (Screen.height * 0.34f), Screen.height*0.78f), "",GUIStyle.none)) {
			Destroy(this.gameObject);
		}
    }
}
