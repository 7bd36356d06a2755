using UnityEngine;

/// <summary>
/// Sprite visible only while map 1 is played.
/// </summary>
public class showOrNot : MonoBehaviour
{
    // shows the sprite only while map 1 is played
    void Update()
    {
        if (MenuManagerScript.playingMap1) {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        else {
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
