using UnityEngine;

/// <summary>
/// Spins the object around z at rotationSpeed degrees per second.
/// </summary>
public class rotationScript : MonoBehaviour
{
    public float rotationSpeed = 30f;

    // rotates an object at a constant rate
    void Update()
    {
        transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
    }
}
