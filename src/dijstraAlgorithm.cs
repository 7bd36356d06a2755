using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no behaviour in Start or Update.
/// </summary>
public class dijstraAlgorithm : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
