/*
 * Drives the single player ninja. On each frame while it lives, it reads the joystick axes, turns
 * them into a rigidbody velocity and a body rotation, shows the blink cooldown and adds survival
 * and flag-holding time to GameManager. In hold-the-flag mode it keeps a target transform, set by
 * SetEnemyTarget and cleared by RemoveEnemyTarget, and points an edge-of-screen icon and arrow at
 * it when it is off screen. OnEnable resets movement, facing and UI state, so each re-enable
 * starts facing down with no velocity.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    public Camera gameCamera;
    public Ninja playerNinja;

    [SerializeField] public float minZoomValueLandscape;
    [SerializeField] public float initialZoomFactorLandscape;

    [SerializeField] public float minZoomValuePortrait;
    [SerializeField] public float initialZoomFactorPortrait;

    public float cameraSizeLandscape;

    public float maxDirectionMagnitude;
    public float directionMagnitude;
    public float currentSpeed;

    float angle;

    float horizontalMovement;
    float verticalMovement;
    public bool isStartingFromRevive;


    public Vector3 mouseToWorldPosition;
    public Vector2 velocity;

    public Vector2 direction;
    /// <summary>
    /// This is the last non-zero input direction, so the ninja keeps facing the same way after the
    /// stick is released.
    /// </summary>
    public Vector2 lastDirection;

    Vector3 cross;

    public Image blinkCooldownImage;
    public Image blinkIcon;
    public Button shootButton;
    public RectTransform targetEnemyIcon;
    public RectTransform targetEnemyArrow;
    public Color lowAlphaWhite;

    Rigidbody2D rb2D;

    public Transform targetEnemy;
    GameObject targetEnemyIconObject;

    public ParticleSystem flagBonusScoreParticle;


    /// <summary>
    /// Set only by SetEnemyTarget and cleared only by RemoveEnemyTarget. It gates the per-frame
    /// icon update.
    /// </summary>
    bool isTargettingAnEnemy;

    //Temp variables
    Vector3 tempPosition;
    Vector3 positionDifference;
    float rotationDifferenceZ;

    void Awake()
    {
        rb2D = GetComponent<Rigidbody2D>();

        if (PlayerController.Instance == null)
        {
            PlayerController.Instance = this;
        }
        else
        {
            // Only this component is removed; the duplicate's GameObject stays.
            Destroy(this);
        }

        // Cached so the per-frame code can toggle the icon without reading the property each time;
        // targetEnemyIcon must be assigned before Awake runs.
        targetEnemyIconObject = targetEnemyIcon.gameObject;
    }

    void OnEnable()
    {
        horizontalMovement = 0;
        verticalMovement = 0;
        lastDirection = Vector2.down;
        cross = Vector3.zero;
        velocity = Vector2.zero;
        angle = 0;
        blinkCooldownImage.fillAmount = 1f;
        shootButton.enabled = true;
        cameraSizeLandscape = initialZoomFactorLandscape;
        flagBonusScoreParticle.gameObject.SetActive(true);
        // The particle object is left active but stopped, so later code only needs to play it.
        flagBonusScoreParticle.Stop();

        if (GameManager.Instance.gameMode == GameManager.GameMode.HOLD_THE_FLAG)
        {
            SetEnemyTarget(GameManager.Instance.ninjaWithFlag.transform);

            if (isTargettingAnEnemy)
            {
                UpdateEnemyTargetIcon();
            }
        }
    }



    // Update is called once per frame
    void Update()
    {
        if (!playerNinja.isDead)
        {
            GameManager.Instance.playerDieTime += Time.deltaTime;

            if (playerNinja.hasFlag)
            {
                GameManager.Instance.playerFlagTime += Time.deltaTime;
            }

            MovementInput();
            // Vector2.Angle gives an unsigned 0–180 angle, and the sign of the cross product's z
            // tells whether the direction lies below the x axis. This lets the angle be mapped
            // onto 0–360. For example, facing down (0,-1) gives 90, then cross z = -1, so 270,
            // plus 90 makes 360.
            cross = Vector3.Cross(new Vector2(1, 0), lastDirection);
            angle = Vector2.Angle(new Vector2(1, 0), lastDirection);

            if (cross.z < 0)
            {
                angle = 360 - angle;
            }
            angle += 90;
            if (playerNinja.body.rotation.z != angle)
            {
                playerNinja.body.rotation = Quaternion.Euler(0, 0, angle);
            }

            // The velocity is applied on every frame, including zero, so the ninja stops as soon
            // as input stops or a swing or blink begins.
            rb2D.velocity = velocity;

            // The fill shows the remaining fraction of the blink cooldown, so a cooldown of 1.5
            // with an initial timer of 3 fills half the image.
            blinkCooldownImage.fillAmount = playerNinja.blinkCooldown / playerNinja.initialBlinkTimer;

            if (GameManager.Instance.gameMode == GameManager.GameMode.HOLD_THE_FLAG)
            {
                if (isTargettingAnEnemy)
                {
                    UpdateEnemyTargetIcon();
                }
            }
        }
        else
        {
            // While the player is dead the target icon is hidden but the target itself is kept.
            if (targetEnemyIconObject.activeSelf)
            {
                targetEnemyIconObject.SetActive(false);
            }
        }
    }

    void MovementInput()
    {

        // During a sword swing or a blink the direction is zeroed, so the velocity becomes zero,
        // while lastDirection is left alone and the facing holds.
        if (!playerNinja.isSwingingSword && !playerNinja.isBlinking)
        {

            horizontalMovement = CnControls.CnInputManager.GetAxisRaw("Horizontal");
            verticalMovement = CnControls.CnInputManager.GetAxisRaw("Vertical");

            direction = new Vector2(horizontalMovement, verticalMovement);
            // Normalizing keeps diagonal input from being faster; raw input (1,1) becomes about
            // (0.707,0.707).
            direction.Normalize();

            if (direction != Vector2.zero)
            {
                lastDirection = direction;
            }
        }
        else
        {
            direction = Vector2.zero;
        }
        velocity = direction * playerNinja.movementSpeed;

    }

    /// <summary>
    /// Sets the ninja's score directly, then recomputes its sword from that score.
    /// </summary>
    public void getPreviousLevel(int score)
    {
        playerNinja.score = score;
        playerNinja.updateSword();
    }

    public void SetEnemyTarget(Transform target)
    {
        targetEnemy = target;
        isTargettingAnEnemy = true;
    }

    public void RemoveEnemyTarget()
    {
        targetEnemy = null; //reset Target
        isTargettingAnEnemy = false;
        targetEnemyIconObject.SetActive(false);
    }

    void UpdateEnemyTargetIcon()
    {
        if (targetEnemy != null && targetEnemy.gameObject.activeSelf)
        {
            //Calculate Icon and arrow's position
            tempPosition = Camera.main.WorldToScreenPoint(targetEnemy.position);

            // The target counts as on screen within a margin of 7% past the left and right edges
            // and 11% past the top and bottom. On a 1000-pixel-wide screen, x from -70 to 1070
            // counts.
            if (tempPosition.x >= -Screen.width * 0.07f && tempPosition.x <= Screen.width * 1.07f &&
                tempPosition.y >= -Screen.height * 0.11f && tempPosition.y <= Screen.height * 1.11f) //if the enemy is in the screen
            {
                if (targetEnemyIconObject.activeSelf)
                {
                    targetEnemyIconObject.SetActive(false);
                }

            }
            else //Calculate the target icon and its arrow
            {
                if (!targetEnemyIconObject.activeSelf)
                {
                    targetEnemyIconObject.SetActive(true);
                }

                // The arrow angle comes from the icon's current position toward the target's raw
                // screen point, before that point is clamped below.
                positionDifference = tempPosition - targetEnemyIcon.position;
                rotationDifferenceZ = Mathf.Atan2(positionDifference.y, positionDifference.x) * Mathf.Rad2Deg;

                //change the rotation
                targetEnemyArrow.rotation = Quaternion.Euler(0, 0, rotationDifferenceZ);

                // Keeps the icon inside a 7%–93% horizontal and 11%–89% vertical band. On a
                // 1000-wide screen a target at x 1500 puts the icon at 930.
                tempPosition.x = Mathf.Clamp(tempPosition.x, Screen.width * 0.07f, Screen.width * 0.93f);
                tempPosition.y = Mathf.Clamp(tempPosition.y, Screen.height * 0.11f, Screen.height * 0.89f);

                tempPosition.z = 0;


                //change the position
                targetEnemyIcon.position = tempPosition;
            }

        }
        else if (targetEnemyIconObject.activeSelf)
        {
            targetEnemyIconObject.SetActive(false);
        }
    }
}
