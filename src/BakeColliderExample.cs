/*
 * On start, bakes the collider of the SpriteShapeController on the same object, if it has one.
 */
using UnityEngine;
using UnityEngine.U2D;

public class BakeColliderExample : MonoBehaviour
{
	private void Start()
	{
		SpriteShapeController spriteShapeController = GetComponent<SpriteShapeController>();
		if (spriteShapeController != null)
		{
			spriteShapeController.BakeCollider();
		}
	}
}
