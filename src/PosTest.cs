using UnityEngine;

/// <summary>
/// Places the object at a screen position every frame, so it follows changes in resolution.
/// </summary>
[System.Serializable]
public class PosTest : MonoBehaviour
{
    public Vector3 margin;
    public Vector3 marginHeight;
    // Use this for initialization
    public void  Start (){
	
	}
	
	// Update is called once per frame
	public void  Update (){
		// x and y mix a share of width with a share of height, and margin.z is the depth from the
		// camera.
		transform.localPosition = Camera.mainCamera.ScreenToWorldPoint (new Vector3 ((Screen.width*margin.x) + (Screen.height*marginHeight.x), (Screen.height*margin.y) + (Screen.height * marginHeight.y), margin.z));
	}


}
