/*
 * Each click on the object's collider toggles between two states: it moves the first child between
 * two local positions and swaps which of obj3D[0] and obj3D[1] is active.
 */
using UnityEngine;

[System.Serializable]
public class slider3d : MonoBehaviour
{
    public bool menu2d;
    public GameObject[] obj3D;

    public  slider3d (){
        menu2d = true;
    }

    // Use this for initialization
    public void  Start (){
	
	}
	
	// Update is called once per frame
	public void  Update (){
	
	}
    
    public void  OnMouseDown (){
        if(menu2d)
        {
            menu2d = false;
			transform.GetChild(0).localPosition = new Vector3(-0.23f,0.188f,3.466855f);
            obj3D[0].SetActive(false);
            obj3D[1].SetActive(true);
            // obj3D[2] is optional and only switched on here; switching back leaves it as it is.
            if (obj3D.Length > 2 && obj3D[2] != null)
                obj3D[2].SetActive(true);
        }
        else
        {
            menu2d = true;
			transform.GetChild(0).localPosition = new Vector3(0.2456869f,0.1883923f,3.466855f);
            obj3D[0].SetActive(true);
            obj3D[1].SetActive(false);
        }
    }
}
