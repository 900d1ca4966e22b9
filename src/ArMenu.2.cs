/*
 * On mouse release over this object, activates menu entries 0 and 2 and deactivates 1 and 3, so
 * menu needs at least four entries.
 */
using UnityEngine;
#pragma warning disable 618
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414
[System.Serializable]
public class ArMenu : MonoBehaviour
{
    public GameObject[] menu;
    public void Start()
    {
    }
    public void Update()
    {
    }
    public void OnMouseUp()
    {
        menu[2].SetActive(true);
        menu[3].SetActive(false);
        menu[0].SetActive(true);
        menu[1].SetActive(false);
    }
}
