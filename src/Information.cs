/*
 * Draws the right-hand information panel for the animal at MainData.animalSelected: its title, a
 * scrolling description, two classification labels, a back button and a link button. Update turns
 * single-finger vertical drags inside the description box into scroolPos.y changes with decaying
 * momentum. IsTouchInside tests the same rectangle that OnGUI gives the scroll view. The text
 * comes from MD.classAnimal, which the SelectItem coroutines fill.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Information : MonoBehaviour
{
    /// <summary>
    /// The GUI Custom Style
    /// </summary>
    public GUISkin myStyle;
    /// <summary>
    /// This is Information data Class
    /// </summary>
    public string InformationData;
    /// <summary>
    /// The main data.
    /// </summary>
    public MainData MD;

    public Texture2D testTexture;

    public string classification;

    public string data;

    public GUIStyle classStyle;

    /// <summary>
    /// The target menu in another scene.
    /// </summary>
    public GameObject[] menu;

    /// <summary>
    /// The scroll position.
    /// </summary>
    public Vector2 scroolPos = Vector2.zero;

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
    /// Hit area matching the description scroll view, rebuilt by IsTouchInside.
    /// </summary>
    public Rect boxs;
    
    // Use this for initialization
    public void  Start (){
    }

    // Update is called once per frame
    public void  Update (){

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
                    moveObj = false;
                    TouchBegin = Input.GetTouch(0).position;
                }
                TouchMove = Input.GetTouch(0).position;
                jarakMove = -(TouchBegin - TouchMove);
                TouchBegin = Input.GetTouch(0).position;
                // The frame delta is halved, and dragging upward (touch y rising) increases
                // scroolPos.y.
                scroolPos.y += jarakMove.y / 2;
            }
        
        if (Input.touchCount == 1)
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                moveObj = true;
        
        // This runs every frame, touch or not: the last delta decays toward zero at t =
        // Screen.height × 0.001 × deltaTime and keeps scrolling. On drag frames the delta is
        // applied here as well as above.
        jarakMove.y = Mathf.Lerp(jarakMove.y, 0, Screen.height * 0.001f * Time.deltaTime);
        scroolPos.y += jarakMove.y / 2;
    }

    /// <summary>
    /// Raises the GU event.
    /// </summary>
    public void  OnGUI (){
        GUI.skin = myStyle;

        GUI.DrawTexture(new Rect(Screen.width - (Screen.height * 0.342f),0,(Screen.height * 0.342f),Screen.height),testTexture);
        
        // Invisible button over the back area: it shows menu[0] and menu[2] and hides menu[1] and
        // menu[3], the reverse of the switch MainData.SelectItem makes.
        if (GUI.Button(new Rect(Screen.width - (Screen.height * 0.25f), (Screen.height * 0.65f), (Screen.height * 0.15f), (Screen.height * 0.17f)), "", GUIStyle.none))
        {
            menu[2].SetActive(true);
            menu[3].SetActive(false);
            menu[0].SetActive(true);
            menu[1].SetActive(false);
        }
        
        // Opens a web page for the selected title, appending the title unchanged.
        if (GUI.Button(new Rect(Screen.width - (Screen.height * 0.33f), (Screen.height * 0.83f), (Screen.height * 0.15f), (Screen.height * 0.17f)), "", GUIStyle.none))
            Application.OpenURL("http://en.wikipedia.org/wiki/" + MD.titleInfo[MainData.animalSelected]);
        
        GUI.skin.label.alignment = TextAnchor.UpperCenter;
        GUI.Label(new Rect(Screen.width - (Screen.height * 0.31f), (Screen.height * 0.03f), (Screen.height * 0.27f), (Screen.height * 0.5f)), "<size=" + Mathf.RoundToInt(Screen.height * 0.04f) + "><b>" + MD.titleInfo[MainData.animalSelected] + "</b></size>");
        GUI.skin.label.alignment = TextAnchor.UpperLeft;
        
        GUIContent c = new GUIContent("<size=" + Mathf.RoundToInt(Screen.width * 0.017f) + ">" + MD.classAnimal[2] + "</size>");
        
        // The description's height at a width of 0.28 screen heights becomes the scroll content
        // height, so scrolling stops at the text's last line.
        float height = GUI.skin.label.CalcHeight(c, (Screen.height * 0.28f));
        
        scroolPos = GUI.BeginScrollView(new Rect(Screen.width - (Screen.height * 0.31f), Screen.height * 0.12f, (Screen.height * 0.3f), (Screen.height * 0.53f)), scroolPos, new Rect(0, 0, 0, height));
        GUI.Label(new Rect(0, 0, (Screen.height * 0.28f), height), "<size=" + Mathf.RoundToInt(Screen.width * 0.017f) + ">" + MD.classAnimal[2] + "</size>");
        GUI.EndScrollView();
        
        // Both labels share one rectangle and classStyle, so alignment alone separates them:
        // classAnimal[0] sits lower right and classAnimal[1] lower left. The change to classStyle
        // persists between frames.
        classStyle.alignment = TextAnchor.LowerRight;
        GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.3f), "<size=" + Mathf.RoundToInt(Screen.width * 0.014f) + ">" + MD.classAnimal[0] + "</size>", classStyle);
        
        classStyle.alignment = TextAnchor.LowerLeft;
        GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.3f), "<size=" + Mathf.RoundToInt(Screen.width * 0.014f) + ">" + MD.classAnimal[1] + "</size>", classStyle);
    }

    public bool IsTouchInside(Vector2 TouchPos) {
        // Touch y counts from the bottom and GUI y from the top, so y is flipped before the test.
        Vector2 pos = new Vector2(TouchPos.x, Screen.height - TouchPos.y);

        boxs = new Rect(Screen.width - (Screen.height * 0.31f), Screen.height * 0.12f, (Screen.height * 0.3f), (Screen.height * 0.53f));

        return boxs.Contains(pos);
    }
}
