/*
 * Holds the animal data shared by the scene: button textures, titles, the three loaded text
 * sections, 3D models, the big image and menu objects. It also holds the static selection index
 * that animButton and Information read. Its SelectItem coroutine shows the selected animal and
 * loops its sound, then loads its image and text by the same rules as animButton.SelectItem. After
 * one second it swaps which menu objects are active.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class MainData : MonoBehaviour
{
    /// <summary>
    /// The textures for button.
    /// </summary>
    public Texture2D[] animalTexture;
    /// <summary>
    /// The index animal selected.
    /// </summary>
    [NonSerialized]
	public static int animalSelected;
    /// <summary>
    /// The title animal.
    /// </summary>
    public string[] titleInfo;
   
    /// <summary>
    /// The description animal.
    /// </summary>
    public string[] descInfo;
    /// <summary>
    /// Full Description 
    /// </summary>
    public string[] classAnimal;

    /// <summary>
    /// The animals GameObject.
    /// </summary>
    public GameObject[] Animals3D;
    /// <summary>
    /// The big image.
    /// </summary>
    public GameObject bigImage;

    /// <summary>
    /// The target menu in another scene.
    /// </summary>
    public GameObject[] menu;

    /// <summary>
    /// The position of scroll.
    /// </summary>
    public float posScrool;

    public Texture2D instructionTexture;

    // Use this for initialization
    public void  Start (){
        // Allocates the three slots the SelectItem coroutines fill: two classification parts and
        // the description.
        classAnimal = new string[3];
	}

    // Update is called once per frame
    public void  Update (){
	
	}

    public IEnumerator SelectItem()
    {
        // Turns the common parent to 345 degrees about y, where animButton.SelectItem resets it to
        // 0.
        Animals3D[0].transform.parent.localEulerAngles = new Vector3(0, 345, 0);

        Animals3D[0].transform.parent.gameObject.SetActiveRecursively(false);
        Animals3D[0].transform.parent.gameObject.SetActive(true);
        Animals3D[animalSelected].SetActiveRecursively(true);
        Animals3D[animalSelected].audio.Play();
        Animals3D[animalSelected].audio.loop = true;

        string thumbTexPath;

        if (Application.platform == RuntimePlatform.Android)
            thumbTexPath = Application.dataPath + "!/assets/Resources/BigAnimalImage/";
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            thumbTexPath = Application.dataPath + "/Raw/Resources/BigAnimalImage/";
        else if (Application.platform == RuntimePlatform.OSXPlayer)
            thumbTexPath = Application.dataPath + "/Data/StreamingAssets/Resources/BigAnimalImage/";
        else
            thumbTexPath = Application.dataPath + "/StreamingAssets/Resources/BigAnimalImage/";

        WWW wwwTexture;

        if (Application.platform == RuntimePlatform.Android)
        {
            wwwTexture = new WWW("jar:file://" + thumbTexPath + titleInfo[animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".octa");
            yield return wwwTexture;
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            wwwTexture = new WWW("file:" + thumbTexPath + titleInfo[animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".octa");
            yield return wwwTexture;
        }
        else
        {
            wwwTexture = new WWW("file://" + thumbTexPath + titleInfo[animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".octa");
            yield return wwwTexture;
        }

        

		// Only a load without error replaces the big image's texture.
		if (string.IsNullOrEmpty(wwwTexture.error))	
			bigImage.renderer.material.mainTexture = wwwTexture.texture; 

        WWW wwwData;

        if (Application.platform == RuntimePlatform.Android)
        {
            wwwData = new WWW("jar:file://" + thumbTexPath + titleInfo[animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".txt");
            yield return wwwData;
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            wwwData = new WWW("file:" + thumbTexPath + titleInfo[animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".txt");
            yield return wwwData;
        }
        else
        {
            wwwData = new WWW("file://" + thumbTexPath + titleInfo[animalSelected].Replace(" ", string.Empty).Replace("-", string.Empty) + ".txt");
            yield return wwwData;
        }

        // Index 2 needs at least two backtick separators in the text.
        if (string.IsNullOrEmpty(wwwData.error))
        {
            classAnimal[0] = wwwData.text.Split('`')[0].Replace("<br>", "\n");
            classAnimal[1] = wwwData.text.Split('`')[1].Replace("<br>", "\n");
            classAnimal[2] = wwwData.text.Split('`')[2].Replace("<br>", "\n");
        }

        // The wait follows both loads; then menu[1] and menu[3] are shown and menu[0] and menu[2]
        // hidden, the inverse of Information's back button.
        yield return new WaitForSeconds(1);

		menu[2].SetActive(false);
		menu[3].SetActive(true);
		menu[0].SetActive(false);
		menu[1].SetActive(true);
    }
}
