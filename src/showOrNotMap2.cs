using UnityEngine;

/// <summary>
/// Sprite visible only while map 2 is played.
/// </summary>
public class showOrNotMap2 : MonoBehaviour
{
    // shows the sprite only while map 2 is played
    void Update()
    {
        if (!MenuManagerScript.playingMap1) {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        else {
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
