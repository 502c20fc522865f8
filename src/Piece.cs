/*
 * A collectible pickup. Each time it is enabled it takes a random color, or during the candy event
 * a random candy sprite with a random scale and rotation. It returns itself to the pool once it
 * has lived over 10 seconds while no camera sees it, and it stops moving past the arena bounds.
 * When a living ninja touches it, it adds score, updates that ninja's sword and despawns.
 */
using UnityEngine;

public class Piece : MonoBehaviour
{

    float timer;
    SpriteRenderer sprt;
    Ninja collidedNinja;

    Vector3 spawnPosition;
    Vector3 tempPosition;

    Rigidbody2D rgbd;

    void Awake()
    {
        sprt = GetComponent<SpriteRenderer>();
        rgbd = GetComponent<Rigidbody2D>();
    }

    void OnEnable()
    {
        SetRandomColor();

        //if its slime candy event, the size and the rotation shouldn't be 0
        if (GameManager.Instance.isHalloweenEventActive)
        {
            transform.localScale = Vector3.one * Random.Range(1f, GameManager.Instance.maxCandyScale);
            // Rotate adds to the current rotation, and a pooled object keeps that rotation between
            // spawns, so the angle builds up over reuses.
            transform.Rotate(Vector3.forward, Random.Range(0f, 180f));
        }
        else //if it's not event, make it's rotation zero
        {
            transform.rotation = Quaternion.identity;
        }
    }

    void Update()
    {
        timer = timer + Time.deltaTime;

        // Both conditions must hold. A piece still on screen keeps counting and is despawned on
        // the first frame after 10 seconds in which it is out of view.
        if (timer > 10f && sprt.isVisible == false)
        {
            timer = 0;
            PoolManager.Instance.Despawn(this.gameObject);
        }

        if (isHitBorder())
        {
            // The piece is not moved back inside. Its velocity is zeroed on every frame it stays
            // outside the bounds.
            rgbd.velocity = Vector2.zero;
        }
    }

    public void SetRandomColor()
    {
        if (GameManager.Instance.isHalloweenEventActive)
        {
            sprt.sprite = GameManager.Instance.GetRandomCandySprite();
        }
        else
        {
            sprt.color = GameManager.Instance.getRandomColor();
        }
    }

    /// <summary>
    /// While the event is active the given color is ignored and a random candy sprite is used
    /// instead.
    /// </summary>
    public void SetColor(Color newColor)
    {
        if (GameManager.Instance.isHalloweenEventActive)
        {
            SetRandomColor();
        }
        else
        {
            sprt.color = newColor;
        }
    }

    /// <summary>
    /// The bounds are not symmetric in y. For example, (47, 0) and (0, 46) are both outside, while
    /// (0, -46.2) is inside.
    /// </summary>
    bool isHitBorder()
    {
        tempPosition = transform.position;

        if (tempPosition.x < -46)
        {
            return true;
        }

        if (tempPosition.x > 46)
        {
            return true;
        }

        if (tempPosition.y < -46.4f)
        {
            return true;
        }

        if (tempPosition.y > 45.9f)
        {
            return true;
        }

        return false;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ninja"))
        {
            // The collider tagged Ninja sits on a child object, so the Ninja component is read
            // from its parent.
            collidedNinja = other.transform.parent.GetComponent<Ninja>();

            if (!collidedNinja.isDead)
            {
                timer = 0f;
                // The score gain comes from the sword-size setting, so a minSwordSize of 20 gives
                // 20 / 40 = 0.5 per piece.
                collidedNinja.gainScore((GameManager.Instance.minSwordSize / 40f), false);

                if (collidedNinja == GameManager.Instance.player)
                {
                    GameManager.Instance.playerCollectPieceCount++;
                    SaveManager.Instance.AddCollectPieceProgressCount(1);
                }

                collidedNinja.updateSword();

                collidedNinja = null;

                PoolManager.Instance.Despawn(this.gameObject);
            }
        }

    }
}
