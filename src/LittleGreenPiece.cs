using UnityEngine;

/// <summary>
/// A slime; killed by a sword it credits the killer and goes back through the pool.
/// </summary>
public class LittleGreenPiece : MonoBehaviour
{
    public float scoreValue;

    public void die(Ninja killer, bool bySword)
    {
        if (bySword)
        {
            killer.gainScore(scoreValue, false);
            killer.updateSword();

            if (killer == GameManager.Instance.player)
            {
                SaveManager.Instance.AddSlimeKillProgressCount(1);
            }
        }

        PoolManager.Instance.Despawn(gameObject);
    }
}
