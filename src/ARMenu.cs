/*
 * Draws a slide-in side panel that lists 26 selectable items as invisible buttons over a
 * scrollable background texture, and loads the chosen item's image and text from files. Update
 * eases posScrool between 0 (open) and 0.605 of the screen height (closed), and turns one-finger
 * drags on the panel into scroll offset with a decaying glide. OnGUI reads posScrool and scroolPos
 * to place every panel element, so Update, OnGUI and IsTouchInside must share the same geometry.
 * Start closes the panel after one second and raises an instruction overlay; tapping an item
 * writes the static MainData.animalSelected and starts MainDataSource.SelectItem.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 618
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414
[System.Serializable]
public class ARMenu : MonoBehaviour
{
    public Texture2D TitleEdu;
    /// <summary>
    /// Index 0 is the tab strip at the panel edge, 1 the tall list background and 2 the highlight
    /// behind the selected caption; OnGUI reads all three, so the array needs at least three
    /// entries.
    /// </summary>
    public Texture2D[] TextureScrol;
    /// <summary>
    /// Written both by touch drags in Update and by the value GUI.BeginScrollView returns on each
    /// OnGUI pass.
    /// </summary>
    public Vector2 scroolPos = Vector2.zero;
    public MainData MainDataSource;
    /// <summary>
    /// Pushes the panel right: 0 when fully open, 0.605 of screen height when fully closed, which
    /// equals the list width, so the list then starts at the right screen edge.
    /// </summary>
    public float posScrool;
    public bool open = true;
    /// <summary>
    /// 0 shows the instruction overlay and any other value hides it; it starts at 1, so nothing
    /// appears before Start's one-second wait ends.
    /// </summary>
    public int ShowInstruction = 1;
    public GUISkin myStyle;
    /// <summary>
    /// Count of Moved frames in the current one-finger drag, reset on Ended; item buttons act only
    /// while it is 3 or less.
    /// </summary>
    public float slide;
    /// <summary>
    /// Refreshed only on frames with exactly one touch, so it keeps its old value during
    /// multi-touch.
    /// </summary>
    public bool FInsideList;
    public Vector2 TouchBegin = Vector2.zero;
    public Vector2 TouchMove = Vector2.zero;
    /// <summary>
    /// This frame's finger movement; its y part doubles as the glide speed that keeps the list
    /// scrolling after release.
    /// </summary>
    public Vector2 jarakMove = Vector2.zero;
    public bool moveObj = true;
    public Rect boxs;
    /// <summary>
    /// The panel starts open; after one second it slides off and the overlay appears.
    /// </summary>
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        open = false;
        ShowInstruction = 0;
        print(ShowInstruction);
    }
    public void Update()
    {
        if (open)
        {
            // Lerp factor is Screen.height*0.008*deltaTime: at 1000 px and 60 fps that is about
            // 0.13, so each frame closes about 13% of the remaining gap, easing out toward the
            // target.
            posScrool = Mathf.Lerp(posScrool, 0, Screen.height * 0.008f * Time.deltaTime);
        }
        else
        {
            posScrool = Mathf.Lerp(posScrool, Screen.height * 0.605f, Screen.height * 0.008f * Time.deltaTime);
        }
        // Computed before the phase checks so a Began frame already knows whether the touch landed
        // on the panel.
        if (Input.touchCount == 1)
        {
            var touch = Input.touches[0];
            FInsideList = IsTouchInside(touch.position);
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Touching down on the list zeroes jarakMove, stopping any glide still running.
                if (FInsideList) jarakMove = Vector2.zero;
            }
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (FInsideList)
                {
                    // On the first Moved frame TouchBegin still holds the previous drag's
                    // position, so it is seeded with the current one, making that frame's delta
                    // zero instead of a jump.
                    if (moveObj)
                    {
                        moveObj = false;
                        TouchBegin = Input.GetTouch(0).position;
                    }
                    TouchMove = Input.GetTouch(0).position;
                    // Current minus previous position: a finger moving up 40 px gives jarakMove.y
                    // = 40 and raises scroolPos.y by 20.
                    jarakMove = -(TouchBegin - TouchMove);
                    // Advancing TouchBegin every frame keeps the delta per frame rather than since
                    // the drag began.
                    TouchBegin = Input.GetTouch(0).position;
                    scroolPos.y = scroolPos.y + jarakMove.y / 2;
                    slide += 1;
                    print(slide);
                }
            }
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                moveObj = true;
                slide = 0;
            }
        }
        // Runs every frame while open, drag frames included, so a Moved frame adds half the delta
        // above and nearly half again here. After release jarakMove.y decays with factor
        // Screen.height*0.001*deltaTime, about 1.7% per frame at 1000 px and 60 fps, giving a long
        // glide.
        if (open)
        {
            jarakMove.y = Mathf.Lerp(jarakMove.y, 0, Screen.height * 0.001f * Time.deltaTime);
            scroolPos.y = scroolPos.y + jarakMove.y / 2;
        }
    }
    public void OnGUI()
    {
        // Set on every pass so the panel's labels and buttons use myStyle.
        GUI.skin = myStyle;
        GUI.DrawTexture(new Rect(0, 0, Screen.height * 0.25f, Screen.height * 0.13f), TitleEdu);
        // The strip sits 0.095 of screen height left of the list; when closed its left edge lands
        // at Screen.width − 0.095h, so it stays visible as the handle.
        GUI.DrawTexture(new Rect(Screen.width - Screen.height * 0.7f + posScrool, 0, Screen.height * 0.09667969f, Screen.height), TextureScrol[0]);
        // Content height 0.605h*2.68, about 1.62h, roughly matches the background drawn below at
        // 0.605h*2.69.
        scroolPos = GUI.BeginScrollView(new Rect(Screen.width - Screen.height * 0.605f + posScrool, 0, Screen.height * 0.655f, Screen.height * 1.001f), scroolPos, new Rect(0, 0, 0, Screen.height * 0.605f * 2.68f));
        GUI.DrawTexture(new Rect(0, 0, Screen.height * 0.605f, Screen.height * 0.605f * 2.694889f), TextureScrol[1]);
        var row = 0;
        var column = -1;
        // Four items per row: column runs 0 to 3, then the row advances. For i = 5, column 1 and
        // row 1 put the button at x = 0.07h + 0.118h = 0.188h, y = 0.02h + 0.22h = 0.24h; 26 items
        // fill six rows and two cells of a seventh.
        for (var i = 0; i < 26; i++)
        {
            column++;
            if (GUI.Button(new Rect(Screen.height * 0.07f + column * Screen.height * 0.118f, Screen.height * 0.02f + row * Screen.height * 0.22f, Screen.height * 0.115f, Screen.height * 0.18f), string.Empty, GUIStyle.none))
            {
                if ((slide <= 3))
                {
                    // Written before the coroutine starts because SelectItem reads
                    // MainData.animalSelected for both the model and the file names.
                    MainData.animalSelected = i;
                    StartCoroutine(MainDataSource.SelectItem());
                }
            }
            if ((i == MainData.animalSelected))
            {
                GUI.DrawTexture(new Rect(Screen.height * 0.05f + column * Screen.height * 0.118f, Screen.height * 0.14f + row * Screen.height * 0.22f, Screen.height * 0.155f, Screen.height * 0.071930185f), TextureScrol[2]);
                // The label style belongs to the shared skin, so the alignment is restored right
                // after the caption; otherwise every later label would stay centered.
                GUI.skin.label.alignment = TextAnchor.UpperCenter;
                // The rich-text size scales with the screen: at 1080 px, 0.025*1080 gives 27.
                // titleInfo needs an entry at the selected index.
                GUI.Label(new Rect(Screen.height * 0.0585f + column * Screen.height * 0.118f, Screen.height * 0.16f + row * Screen.height * 0.22f, Screen.height * 0.135f, Screen.height * 0.071930185f), "<size=" + Mathf.RoundToInt(Screen.height * 0.025f) + ">" + MainDataSource.titleInfo[MainData.animalSelected] + "</size>");
                GUI.skin.label.alignment = TextAnchor.UpperLeft;
            }
            if ((column == 3))
            {
                row++;
                column = -1;
            }
        }
        GUI.EndScrollView();
        // Covers the tab strip plus 0.02h to its left, full height, and moves with posScrool, so
        // the same button opens and closes.
        if (GUI.Button(new Rect(Screen.width - Screen.height * 0.72f + posScrool, 0, Screen.height * 0.12f, Screen.height), string.Empty, GUIStyle.none))
        {
            if (open)
            {
                open = false;
            }
            else
            {
                open = true;
            }
        }
        // The first button covers 0.2h by 0.75h from the top-left; the second spans x = 0.2h to
        // Screen.width − 0.605h, the open panel's left edge. On 1920×1080 that is 216 to about
        // 1266.6.
        if (open)
        {
            if (GUI.Button(new Rect(0, 0, Screen.height * 0.2f, Screen.height * 0.75f), string.Empty, GUIStyle.none))
            {
                open = false;
            }
            if (GUI.Button(new Rect(Screen.height * 0.2f, 0, Screen.width - Screen.height * 0.805f, Screen.height), string.Empty, GUIStyle.none))
            {
                open = false;
            }
        }
        // Any tap on the full-screen button sets ShowInstruction to 1; since only Start sets it to
        // 0, the overlay appears once per component lifetime.
        if ((ShowInstruction == 0))
        {
            GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.height * 0.484f, Screen.height * 0.225f, Screen.height * 0.968f, Screen.height * 0.55f), MainDataSource.instructionTexture);
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.height * 0.06f, Screen.height * 0.55f, Screen.height * 0.25f, Screen.height * 0.06f), string.Empty, GUIStyle.none))
            {
                Application.OpenURL("http://www.app-portal.example/");
            }
            if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, GUIStyle.none))
            {
                ShowInstruction = 1;
            }
        }
    }
    /// <summary>
    /// Resets the rotation of the first model's parent, deactivates that parent with all children,
    /// reactivates the parent alone and then the selected model with its children, so only that
    /// model shows.
    /// </summary>
    public IEnumerator SelectItem()
    {
        MainDataSource.Animals3D[0].transform.parent.localEulerAngles = new Vector3(0, 0, 0);
        MainDataSource.Animals3D[0].transform.parent.gameObject.SetActiveRecursively(false);
        MainDataSource.Animals3D[0].transform.parent.gameObject.SetActive(true);
        MainDataSource.Animals3D[MainData.animalSelected].SetActiveRecursively(true);
        string thumbTexPath;
        if (Application.platform == RuntimePlatform.Android)
        {
            thumbTexPath = Application.dataPath + "!/assets/Resources/BigAnimalImage/";
        }
        else
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                thumbTexPath = Application.dataPath + "/Raw/Resources/BigAnimalImage/";
            }
            else
            {
                if (Application.platform == RuntimePlatform.OSXPlayer)
                {
                    thumbTexPath = Application.dataPath + "/Data/StreamingAssets/Resources/BigAnimalImage/";
                }
                else
                {
                    thumbTexPath = Application.dataPath + "/StreamingAssets/Resources/BigAnimalImage/";
                }
            }
        }
        // Each WWW is yielded so the coroutine resumes only when that load ends; the texture loads
        // before the text.
        WWW wwwTexture;
        if (Application.platform == RuntimePlatform.Android)
        {
            wwwTexture = new WWW("jar:file://" + thumbTexPath + MainDataSource.titleInfo[MainData.animalSelected] + ".octa");
            yield return wwwTexture;
        }
        else
        {
            if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                wwwTexture = new WWW("file:" + thumbTexPath + MainDataSource.titleInfo[MainData.animalSelected] + ".octa");
                yield return wwwTexture;
            }
            else
            {
                wwwTexture = new WWW("file://" + thumbTexPath + MainDataSource.titleInfo[MainData.animalSelected] + ".octa");
                yield return wwwTexture;
            }
        }
        // On a load error the previous texture stays on bigImage.
        if (string.IsNullOrEmpty(wwwTexture.error))
        {
            MainDataSource.bigImage.renderer.material.mainTexture = wwwTexture.texture;
        }
        WWW wwwData;
        if (Application.platform == RuntimePlatform.Android)
        {
            wwwData = new WWW("jar:file://" + thumbTexPath + MainDataSource.titleInfo[MainData.animalSelected] + ".txt");
            yield return wwwData;
        }
        else
        {
            if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                wwwData = new WWW("file:" + thumbTexPath + MainDataSource.titleInfo[MainData.animalSelected] + ".txt");
                yield return wwwData;
            }
            else
            {
                wwwData = new WWW("file://" + thumbTexPath + MainDataSource.titleInfo[MainData.animalSelected] + ".txt");
                yield return wwwData;
            }
        }
        // The text splits on backticks into three sections with "<br>" turned into newlines. Fewer
        // than two backticks leave fewer than three parts, and the index throws
        // IndexOutOfRangeException, ending the coroutine after the texture has already changed.
        if (string.IsNullOrEmpty(wwwData.error))
        {
            MainDataSource.classAnimal[0] = wwwData.text.Split('`')[0].Replace("<br>", "\n");
            MainDataSource.classAnimal[1] = wwwData.text.Split('`')[1].Replace("<br>", "\n");
            MainDataSource.classAnimal[2] = wwwData.text.Split('`')[2].Replace("<br>", "\n");
        }
    }
    /// <summary>
    /// Tests the touch against the list's current rectangle, 0.605h wide from its present x; when
    /// closed that x is Screen.width, so no touch matches.
    /// </summary>
    public bool IsTouchInside(Vector2 TouchPos)
    {
        // Touch y counts from the bottom, GUI y from the top: at height 1080, a touch at y = 1000
        // becomes 80.
        var screenPos = new Vector2(TouchPos.x, Screen.height - TouchPos.y);
        boxs = new Rect(Screen.width - Screen.height * 0.605f + posScrool, 0, Screen.height * 0.605f, Screen.height);
        return boxs.Contains(screenPos);
    }
}
