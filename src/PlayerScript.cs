/*
 * Drives the runner with a CharacterController, but only while the state is Playing. Each frame it
 * rebuilds the forward (and jetpack lift) velocity when grounded, applies gravity unless flying,
 * moves, slides x toward currentLane's position and clamps the height. The swipe handlers change
 * lane, jump and roll. They leave the motion to Update and use Invoke on PlayerAnimationController
 * to return to the run animation.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public static PlayerScript instance;
    Transform myTransform;
    public GameObject playerFBX;
    public GameObject magnetObject;
    public GameObject jetPackObject;
    public CharacterController controller;

    float speed;

    Vector3 moveDirection = Vector3.zero;
    public bool isGrounded;

    /// <summary>
    /// The lane before the last step, restored when a side collider is hit.
    /// </summary>
    internal int previousLane;
    internal int currentLane = 1; // [0-left, 1-middle, 2-right]
    internal float baseHeight;
    internal int isJetPackActive = 0;
    internal bool isRolling = false;

    /// <summary>
    /// Forward speed factor. Start adds 0.2 per GameGate, so gate 2 gives 1.1. The jetpack sets it
    /// to GameManager's value, and DisableJetPack sets it to 1.
    /// </summary>
    internal float speedBoostDueToJetPack = .7f;
    internal float speedDownRoll = .7f;

    /// <summary>
    /// Exposes the last frame's vertical velocity.
    /// </summary>
    public float yPos;

    // jump
    float gravity;
    /// <summary>
    /// True from a jump or jetpack start until the player is grounded again.
    /// </summary>
    internal bool hasJumpedFromGround = false;
    /// <summary>
    /// On the jump frame the controller is still grounded. This flag keeps the grounded branch from
    /// overwriting the jump velocity.
    /// </summary>
    bool jumpJustPressed = false;

    void Awake()
    {
        instance = this;
        myTransform = transform;
    }

    void Start()
    {
        magnetObject.SetActive(false);
        jetPackObject.SetActive(false);
        previousLane = currentLane;
        gravity = GameManager.instance.gravity;
        speed = GameManager.instance.playerStartSpeed;
        speedBoostDueToJetPack += GameManager.GameGate * .2F;
        speedDownRoll -= GameManager.GameGate * .05F;
        Debug.Log("speedBoostDueToJetPack:" + speedBoostDueToJetPack);
    }


    void Update()
    {
        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }

        isGrounded = controller.isGrounded;

        if (controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled)
        {
            // Remembers the last height at which the player stood or flew.
            baseHeight = myTransform.position.y;
        }

        // Apply speed if Player is touching ground and Jump is not just pressed
        if (controller.isGrounded && !jumpJustPressed)
        {
            // With speed 10, factor 1 and no jetpack, this is (0, 0, 10) in local space. With the
            // jetpack on, lift is 0.4 of forward.
            moveDirection = new Vector3(0, isJetPackActive * .4F * speedBoostDueToJetPack, 1 * speedBoostDueToJetPack);
            moveDirection = myTransform.TransformDirection(moveDirection);
            moveDirection *= speed;
        }

        jumpJustPressed = false;

        // apply gravity if power is not enabled
        if (PlayerPowerManager.instance.isJetpackEnabled == false)
        {
            // While grounded this pull is replaced the next frame. In the air it builds up.
            moveDirection.y -= gravity * Time.deltaTime;
        }

        // Caps the fall at 80 units per second.
        moveDirection.y = Mathf.Max(-80, moveDirection.y);

        yPos = moveDirection.y;

        // Move Player
        controller.Move(moveDirection * Time.deltaTime);

        // Move Left or Right
        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(GameManager.instance.lanePositions[currentLane],
                                    myTransform.position.y, myTransform.position.z), GameManager.instance.playerLeftRightSpeed * Time.deltaTime);


        // Keeps the player between the ground at 0 and jetPackHeight, which also caps the
        // jetpack's climb.
        myTransform.position = new Vector3(myTransform.position.x, Mathf.Clamp(myTransform.position.y, 0f, GameManager.instance.jetPackHeight), myTransform.position.z);


        // Exit jump state on ground
        if (hasJumpedFromGround && controller.isGrounded)
        {
            print("Has Touched Ground");
            hasJumpedFromGround = false;

            // Normal gravity means a plain jump landing. After a down-swipe drop, the roll's own
            // Invoke restores the run.
            if (gravity == GameManager.instance.gravity)
            {
                PlayerAnimationController.instance.PlayRunAnimation();
            }

            PlayerPowerManager.instance.isJetPackJustTurnedOff = false;
            // Undoes the 1000 set by DownSwiped.
            gravity = GameManager.instance.gravity;
        }
    }

    internal void UpSwiped()
    {
        // Jumps start only from the ground, so there is no double jump.
        if (!controller.isGrounded)
        {
            return;
        }

        if (GameManager.voiceOpen)
            SoundFxManager.instance.jumpSound.Play();

        jumpJustPressed = true;
        moveDirection.y = GameManager.instance.jumpHeight;
        // Stops a pending return to Run from cutting the jump clip short.
        PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");

        playerFBX.GetComponent<Animation>().Play("Jump");
        hasJumpedFromGround = true;
    }

    internal void DownSwiped()
    {
        // No roll while flying, or between jetpack end and landing.
        if (playerFBX.GetComponent<Animation>().IsPlaying("Flying") || PlayerPowerManager.instance.isJetPackJustTurnedOff)
        {
            return;
        }

        if (GameManager.voiceOpen)
            SoundFxManager.instance.jumpSound.Play();

        if (controller.isGrounded != true)
        {
            // In the air, a down swipe forces a fast drop, and landing restores normal gravity.
            gravity = 1000;
        }

        isRolling = true;
        playerFBX.GetComponent<Animation>().Play("Roll");
        PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");
        // Run, and with it isRolling false, comes back 0.7 s later. That sets how long large
        // barricades can be passed.
        PlayerAnimationController.instance.Invoke("PlayRunAnimation", .7F);
    }

    internal void RightSwiped()
    {
        // Lanes run 0 to 2, so a swipe past the edge does nothing. The step clip plays only on the
        // ground.
        if (currentLane != 2)
        {
            if (GameManager.voiceOpen)
                SoundFxManager.instance.jumpSound.Play();

            previousLane = currentLane;
            currentLane++;

            if (isGrounded == true)
            {
                playerFBX.GetComponent<Animation>().Play("StepRight");
                PlayerAnimationController.instance.Invoke("PlayRunAnimation", .2f);
            }
        }
    }

    internal void LeftSwiped()
    {
        if (currentLane != 0)
        {
            if (GameManager.voiceOpen)
                SoundFxManager.instance.jumpSound.Play();

            previousLane = currentLane;
            currentLane--;

            if (isGrounded == true)
            {
                playerFBX.GetComponent<Animation>().Play("StepLeft");
                PlayerAnimationController.instance.Invoke("PlayRunAnimation", .2f);
            }
        }
    }
}
