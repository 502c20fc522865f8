/*
 * Resolves hits from a ninja's sword trigger: on entering a collider it applies the effect that
 * matches the tag, whether a kill of another ninja, a hit on a piece, or damage to a walking tree.
 * The owner is looked up on enable as the Ninja three transforms above the sword, so the sword
 * must sit at exactly that depth under its ninja.
 */
using UnityEngine;

public class Sword : MonoBehaviour
{
    private Ninja ownerNinja;

    private Ninja collidedNinja;

    private Vector3 pieceDirection;

    private void OnEnable()
    {
        ownerNinja = transform.parent.parent.parent.GetComponent<Ninja>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Counts only Ninja-tagged colliders that carry no Ninja component themselves; the victim
        // is read from the collider's parent.
        if (other.CompareTag("Ninja") && !other.gameObject.GetComponent<Ninja>())
        {
            collidedNinja = other.transform.parent.GetComponent<Ninja>();
            // A kill needs two different, living ninjas, and in team mode they must be on
            // different teams.
            if (!collidedNinja.isDead && collidedNinja != ownerNinja && !ownerNinja.isDead && (GameManager.Instance.gameMode != GameManager.GameMode.TEAM || ownerNinja.teamId != collidedNinja.teamId))
            {
                pieceDirection = collidedNinja.transform.position - transform.position;
                // The victim's sword collider is switched off before it splits and dies, so it
                // registers no further hits.
                collidedNinja.swordCollider.enabled = false;
                collidedNinja.divideIntoPieces(pieceDirection.normalized);
                // The killer's score gain uses the victim's sword size and score, and a carried
                // flag passes to the killer before die runs.
                ownerNinja.gainScore(collidedNinja.swordSize, true, collidedNinja.score);
                if (collidedNinja.hasFlag)
                {
                    GameManager.Instance.ChangeNinjaWithFlag(ownerNinja);
                }
                collidedNinja.die(ownerNinja.transform.position);
            }
        }
        else if (other.CompareTag("LittleGreenPiece") && other.gameObject.GetComponent<LittleGreenPiece>())
        {
            other.gameObject.GetComponent<LittleGreenPiece>().die(ownerNinja, true);
        }
        else if (other.CompareTag("BigGreenPiece") && other.gameObject.GetComponent<BigGreenPiece>())
        {
            other.gameObject.GetComponent<BigGreenPiece>().TakeDamage(ownerNinja);
        }
        else if (other.CompareTag("Tree") && other.gameObject.GetComponent<WalkingTree>())
        {
            // Uses the normalized direction from the sword to the tree as the damage direction.
            pieceDirection = other.transform.position - transform.position;
            other.gameObject.GetComponent<WalkingTree>().TakeDamage(pieceDirection.normalized, ownerNinja);
        }
    }
}
