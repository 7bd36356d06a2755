/*
 * Enemy that walks right along x, takes the colour of its chemical level, and loses a level each
 * time die is called until it is removed at level 1. Start captures the starting health, used for
 * refills, and the renderer that Update colours every frame. Nothing moves until a spawner sets
 * isInstantiated.
 */
using UnityEngine;
using UnityEngine.U2D;

public class chemicalEnemyMovement : MonoBehaviour
{
    public float health = 100;

    public float speed = 1;

    public bool isInstantiated;


    public int chemicalLevel; // 1= nitrate 2= nitrite 3=ammonia

    public void TakeDamage(float amount)
    {
        health -= amount;
    }

    public void die()
    {
        if (chemicalLevel > 1)
        {
            chemicalLevel -= 1;
            // The refill is the starting health captured in Start: with 100 starting health, a
            // health of -5 when die runs becomes 95 at the next level down.
            health += healthIncrease;
        }
        else
        {
            StaticVariables.coins += 10;

            Destroy(gameObject);
            roundCode.enemiesOnScreen.Remove(gameObject);
        }
    }

    public readonly Color nitrateColour = new Color(0.94509804f, 0.31764707f, 0.7176471f, 0.74509805f);
    public readonly Color nitriteColour = new Color(1, 1, 1, .588235294f);
    public readonly Color ammoniaColour = new Color(.3529411765f, .121568627f, 0, 0.74509805f);
    public float healthIncrease;

    private SpriteShapeRenderer renderer;

    public bool IsInRange(Vector3 towerPosition)
    {
        return Vector3.Distance(gameObject.transform.position, towerPosition) < 0.5f;
    }

    private void Update()
    {
        if (isInstantiated)
        {
            gameObject.transform.position += Vector3.right * speed * Time.deltaTime;
            // Crossing x = 9.3 counts as getting through: the enemy is dropped from
            // roundCode.enemiesOnScreen and costs the player 10 health.
            if (gameObject.transform.position.x > 9.3f)
            {
                roundCode.enemiesOnScreen.Remove(gameObject);

                StaticVariables.health -= 10;
                Destroy(gameObject);
            }

            switch (chemicalLevel)
            {
                case 1:
                    renderer.color = nitrateColour;
                    break;
                case 2:
                    renderer.color = nitriteColour;
                    break;
                case 3:
                    renderer.color = ammoniaColour;
                    break;
            }
        }
    }

    private void Start()
    {
        healthIncrease = health;
        renderer = GetComponent<SpriteShapeRenderer>();
    }
}
