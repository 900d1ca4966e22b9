/*
 * Draws a collapsible, horizontally scrolling strip of 26 animal buttons along the bottom of the
 * screen and loads the chosen animal's content. Update slides the strip by posScrool and turns
 * single-finger drags inside it into scroolPos.x changes that keep gliding after release. OnGUI
 * draws the strip at that offset and starts SelectItem when a button is tapped. SelectItem shows
 * the selected 3D animal, then loads its image and three text sections into MD.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class animButton : MonoBehaviour
{
    /// <summary>
    /// The scroll position.
    /// </summary>
    public Vector2 scroolPos = Vector2.zero;
    /// <summary>
    /// The main data.
    /// </summary>
    public MainData MD;
    /// <summary>
    /// The GUI Custom Style
    /// </summary>
    public GUISkin myskin;
    /// <summary>
    /// Whether the bottom list is shown.
    /// </summary>
    [NonSerialized]
	public static bool open = true;
    /// <summary>
    /// The position of scroll.
    /// </summary>
    public float posScrool;
    /// <summary>
    /// The textures for navigation
    /// </summary>
    public Texture2D[] textureBottom;
   
    /// <summary>
    /// The slide.
    /// </summary>
    public float slide;
    /// <summary>
    /// The F inside list.
    /// </summary>
    public bool FInsideList;
    /// <summary>
    /// The Touch Begin.
    /// </summary>
    public Vector2 TouchBegin = Vector2.zero;
    /// <summary>
    /// The Touch Move.
    /// </summary>
    public Vector2 TouchMove = Vector2.zero;
    /// <summary>
    /// The jarak drag.
    /// </summary>
    public Vector2 jarakMove = Vector2.zero;
    /// <summary>
    /// The move obj.
    /// </summary>
    public bool moveObj = true;

    /// <summary>
    /// Hit area rebuilt by IsTouchInside; it covers only the button row, not the toggle bar above
    /// it.
    /// </summary>
    public Rect boxs;

    // Use this for initialization
    public void  Start (){
		StartCoroutine (SelectItem());
    }

    // Update is called once per frame
    public void  Update (){

        // Eases the strip toward 0 when open, or down by 0.165 screen heights when closed (165
        // pixels at a height of 1000); at 60 frames a second each step covers about 13 percent of
        // the gap, since t = 8 × deltaTime.
        if (open) posScrool = Mathf.Lerp(posScrool, 0, Screen.height * 0.008f * Time.deltaTime);
        else posScrool = Mathf.Lerp(posScrool, Screen.height * 0.165f, Screen.height * 0.008f * Time.deltaTime); 

        if (Input.touchCount == 1)
        {
            var touch = Input.touches[0];
            FInsideList = IsTouchInside(touch.position);
        }


        if (Input.touchCount == 1)
            if (Input.GetTouch(0).phase == TouchPhase.Began && FInsideList) {
                jarakMove = Vector2.zero;
            }
        if (Input.touchCount == 1)
            if (Input.GetTouch(0).phase == TouchPhase.Moved && FInsideList) {
				if (moveObj) {
                    // On the first Moved frame TouchBegin takes the current position, so that
                    // frame's delta is zero rather than a jump from an old position.
                    moveObj = false;
                    TouchBegin = Input.GetTouch(0).position;
                }		
                TouchMove = Input.GetTouch(0).position;
                jarakMove = -(TouchBegin - TouchMove);
                // Resetting TouchBegin each frame makes jarakMove the frame-to-frame delta;
                // subtracting its x moves the content with the finger, and slide counts the Moved
                // frames.
                TouchBegin = Input.GetTouch(0).position;
				scroolPos.x -= jarakMove.x;
                slide += 1;
            }

        if (Input.touchCount == 1) {
            if (Input.GetTouch(0).phase == TouchPhase.Ended){
                moveObj = true;
                slide = 0;
            }            
        }
        
        // With no touch and the strip open, the last drag delta decays toward zero (t =
        // Screen.width × 0.002 × deltaTime) and keeps scrolling, giving a glide after release.
        if (Input.touchCount == 0 && open) {
            jarakMove.x = Mathf.Lerp(jarakMove.x, 0, Screen.width * 0.002f * Time.deltaTime);           
            scroolPos.x -= jarakMove.x;
        }       
    }

    public void  OnMouseUp (){        
    }

    /// <summary>
    /// Raises the GU event.
    /// </summary>
    public void  OnGUI (){
        GUI.skin = myskin;

		// The toggle bar flips open and shows textureBottom[1] when open and [2] when closed;
		// every strip width leaves Screen.height × 0.342 free on the right, where Information
		// draws its panel.
		if (GUI.Button (new Rect (0, (Screen.height * 0.779f) + posScrool, Screen.width - (Screen.height * 0.342f), Screen.height * 0.05f),open ? textureBottom [1] : textureBottom [2])) { if(open)open = false; else open = true;}
        GUI.DrawTexture(new Rect(0,(Screen.height * 0.82f) + posScrool,Screen.width - (Screen.height * 0.342f),(Screen.height * 0.2f)),textureBottom[0]);
		// Content width of 4.41 screen heights fits 26 buttons spaced 0.17 heights apart: the last
		// one ends at 25 × 0.17 + 0.155 = 4.405.
		scroolPos = GUI.BeginScrollView (new Rect (0, (Screen.height*0.83f) + posScrool, Screen.width - (Screen.height * 0.342f), (Screen.height * 0.25f)), scroolPos,new Rect(0,0,Screen.height * 4.41f,0));
		for (int i = 0; i < 26; i++) {
            if (GUI.Button(new Rect(i * (Screen.height * 0.17f), Screen.height*0f, (Screen.height * 0.155f), (Screen.height * 0.155f)), MD.animalTexture[i])) {
                // A press selects only while slide, the count of Moved frames set in Update, is 3
                // or less.
                if (slide <= 3) {
                    MainData.animalSelected = i;
                    StartCoroutine(SelectItem());
                }
            }
            GUI.skin.label.alignment = TextAnchor.LowerCenter;
            GUI.Label(new Rect(i * (Screen.height * 0.17f), (Screen.height * 0.01f), (Screen.height * 0.15f), (Screen.height * 0.155f)), "<size=" + Mathf.RoundToInt(Screen.width * 0.015f) + "><b>" + MD.titleInfo[i] + "</b></size>");
            GUI.skin.label.alignment = TextAnchor.UpperLeft;
        }
        GUI.EndScrollView();
	}

	public IEnumerator SelectItem (){
		MD.Animals3D [0].transform.parent.localEulerAngles = new Vector3 (0, 0, 0);
		MD.Animals3D [0].transform.parent.localScale = new Vector3 (1, 1, 1);
		// Deactivating the parent's whole hierarchy and re-enabling only the parent hides every
		// animal, so just the selected one shows; Animals3D[0]'s parent serves as the common
		// parent.
		MD.Animals3D [0].transform.parent.gameObject.SetActiveRecursively (false);
		MD.Animals3D [0].transform.parent.gameObject.SetActive (true);
		MD.Animals3D [MainData.animalSelected].SetActiveRecursively (true);

		string thumbTexPath;

		if(Application.platform == RuntimePlatform.Android )
			thumbTexPath = Application.dataPath + "!/assets/Resources/BigAnimalImage/";  	
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			thumbTexPath = Application.dataPath + "/Raw/Resources/BigAnimalImage/";
		else if (Application.platform == RuntimePlatform.OSXPlayer)
			thumbTexPath = Application.dataPath + "/Data/StreamingAssets/Resources/BigAnimalImage/";	
		else
			thumbTexPath = Application.dataPath + "/StreamingAssets/Resources/BigAnimalImage/";
		
		WWW wwwTexture;		
		
		if(Application.platform == RuntimePlatform.Android ){
			wwwTexture = new WWW("jar:file://" + thumbTexPath + MD.titleInfo[MainData.animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".octa");
			yield return wwwTexture;					
		}
		else if(Application.platform == RuntimePlatform.OSXPlayer ){
			wwwTexture = new WWW("file:" + thumbTexPath + MD.titleInfo[MainData.animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".octa");
			yield return wwwTexture;					
		}
		else{
			wwwTexture = new WWW("file://" + thumbTexPath + MD.titleInfo[MainData.animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".octa");
			yield return wwwTexture;					
		}

		
		if (string.IsNullOrEmpty(wwwTexture.error))	
			MD.bigImage.renderer.material.mainTexture = wwwTexture.texture; 
		
		WWW wwwData;
		
		if(Application.platform == RuntimePlatform.Android ){
			wwwData = new WWW("jar:file://" + thumbTexPath + MD.titleInfo[MainData.animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".txt");
			yield return wwwData;					
		}
		else if(Application.platform == RuntimePlatform.OSXPlayer ){
			wwwData = new WWW("file:" + thumbTexPath + MD.titleInfo[MainData.animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".txt");
			yield return wwwData;					
		}
		else{
			wwwData = new WWW("file://" + thumbTexPath + MD.titleInfo[MainData.animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".txt");
			yield return wwwData;					
		}
		
		// The text needs at least two backtick separators: parts 0 and 1 feed the classification
		// labels, part 2 the description, each with <br> turned into a newline.
		if (string.IsNullOrEmpty(wwwData.error)){
			MD.classAnimal[0] = wwwData.text.Split('`')[0].Replace("<br>","\n");
			MD.classAnimal[1] = wwwData.text.Split('`')[1].Replace("<br>","\n");
			MD.classAnimal[2] = wwwData.text.Split('`')[2].Replace("<br>","\n");	
		}
	}

    public bool IsTouchInside(Vector2 TouchPos)
    {
        // Touch y counts from the bottom and GUI y from the top, so y is flipped; at a height of
        // 1000 a touch at y 100 is tested at 900.
        Vector2 pos = new Vector2(TouchPos.x,Screen.height - TouchPos.y);

        boxs = new Rect(0, (Screen.height * 0.83f) + posScrool, Screen.width - (Screen.height * 0.342f), Screen.height * 0.155f);

        return boxs.Contains(pos);
    }
}
