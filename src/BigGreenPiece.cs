using UnityEngine;

/// <summary>
/// A slime that takes maxHealth hits before it dies as the little one does.
/// </summary>
public class BigGreenPiece : LittleGreenPiece
{
    public int maxHealth;

    public int health;

    void OnEnable()
    {
        health = maxHealth;
    }

    public void TakeDamage(Ninja killer)
    {
        health--;

        if (health <= 0)
        {
            die(killer, true);
        }
    }
}
