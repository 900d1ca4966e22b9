/*
 * Places the object once, at Start, at mycam's screen point built from width and height fractions,
 * margin.z units deep.
 */
using UnityEngine;

[System.Serializable]
public class Position : MonoBehaviour
{
    public Vector3 margin;
    public Vector3 marginHeight;
    public Camera mycam;

    // Use this for initialization
    public void  Start (){
		transform.localPosition = mycam.ScreenToWorldPoint (new Vector3 ((Screen.width*margin.x) + (Screen.height*marginHeight.x), (Screen.height*margin.y) + (Screen.height * marginHeight.y), margin.z));
	}


}
