using UnityEngine;

/// <summary>
/// Each hit pushes the tree away from the sword; the last one fells it and credits the killer.
/// </summary>
public class WalkingTree : MonoBehaviour
{
    public int maxHealth;
    public int health;
    public float pushSpeed;
    public float scoreValue;

    Rigidbody2D rgbd;

    void Awake()
    {
        rgbd = GetComponent<Rigidbody2D>();
    }

    void OnEnable()
    {
        health = maxHealth;
    }

    public void TakeDamage(Vector3 direction, Ninja killer)
    {
        rgbd.velocity = direction * pushSpeed;
        health--;

        if (health <= 0)
        {
            killer.gainScore(scoreValue, false);
            killer.updateSword();
            gameObject.SetActive(false);
        }
    }
}
