using UnityEngine;

[System.Serializable]
public class exitMenu : MonoBehaviour
{
    /// <summary>
    /// Two-step quit: the first Escape opens the prompt, and a second Escape quits only after the
    /// prompt has been open for more than one second.
    /// </summary>
    public bool openExitMenu;

    public float countExit;

    public Texture2D textureExit;
    // Use this for initialization
    public void  Start (){
	
	}
	
	// Update is called once per frame
	public void  Update (){
	
	}
    
    public void  OnGUI (){
		if(Input.GetKeyDown(KeyCode.Escape) && openExitMenu == false)
		{
			openExitMenu = true;
			countExit = 0;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && openExitMenu == true)
		{
			if(countExit > 1)
			{
				Application.Quit();
				print("quit");
			}
		}
		
		if (openExitMenu) {
						// OnGUI runs several times a frame, so the timer counts on the repaint
						// alone. It stops at about 1, which is enough for the countExit > 1 test
						// to pass.
						if(countExit < 1 && Event.current.type == EventType.Repaint)
						{
							countExit += 1 * Time.deltaTime;
			print(countExit);
						}
		
						// A button larger than the screen, so a tap anywhere closes the prompt.
						if (GUI.Button (new Rect (-Screen.width * 0.1f, -Screen.height * 0.1f, Screen.width * 1.2f, Screen.height * 1.2f), "")) {
								openExitMenu = false;
						}
						
						GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width*0.2f, Screen.height*0.2f), textureExit, GUIStyle.none);
				}
	}
}
