/*
 * Holds one AudioClip reference set on the component; its Start and Update bodies are empty.
 */
using UnityEngine;
#pragma warning disable 618
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414
[System.Serializable]
public class AnimalSound : MonoBehaviour
{
    public AudioClip audioClip;
    public void Start()
    {
    }
    public void Update()
    {
    }
}
