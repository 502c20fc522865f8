using UnityEngine;

/// <summary>
/// A player or bot ninja: its score sets its sword size, and a kill splits it into pieces. Each
/// enable starts a fresh life, which is how PoolManager.Despawn brings a bot back.
/// </summary>
public class Ninja : MonoBehaviour
{
    public bool isDead;
    public bool hasFlag;
    public bool isSwingingSword;
    public bool isBlinking;

    public float score;
    public float swordSize;
    public float movementSpeed;

    public float blinkCooldown;
    public float initialBlinkTimer;

    public int teamId;

    public Color color;

    public Transform body;
    public Transform sword;
    public Collider2D swordCollider;

    public int piecesOnDeath;
    public float pieceSpeed;
    public float respawnDelay;

    void OnEnable()
    {
        isDead = false;
        score = 0;
        blinkCooldown = initialBlinkTimer;
        swordCollider.enabled = true;
        updateSword();
    }

    void Update()
    {
        if (blinkCooldown > 0)
        {
            blinkCooldown -= Time.deltaTime;
        }
    }

    public void gainScore(float amount, bool isKill, float enemyScore = 0)
    {
        score += amount;

        if (isKill && this == GameManager.Instance.player)
        {
            SaveManager.Instance.AddTotalKillCount(1);
        }
    }

    /// <summary>
    /// The sword is minSwordSize long at score 0 and grows one unit per point.
    /// </summary>
    public void updateSword()
    {
        swordSize = GameManager.Instance.minSwordSize + score;
        sword.localScale = Vector3.one * swordSize;
    }

    public void divideIntoPieces(Vector3 direction)
    {
        for (int i = 0; i < piecesOnDeath; i++)
        {
            GameObject piece = PoolManager.Instance.Spawn("Piece", transform.position, Quaternion.identity);

            if (piece == null)
            {
                break;
            }

            piece.GetComponent<Piece>().SetColor(color);
            Vector3 spread = new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);
            piece.GetComponent<Rigidbody2D>().velocity = (direction + spread) * pieceSpeed;
        }
    }

    /// <summary>
    /// A bot goes back through the pool after respawnDelay; the player stays dead.
    /// </summary>
    public void die(Vector3 killerPosition)
    {
        isDead = true;

        if (this != GameManager.Instance.player)
        {
            PoolManager.Instance.Despawn(gameObject, respawnDelay);
        }
    }
}
