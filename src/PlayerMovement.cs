/*
 * Drives a runner cube: a forward force is added each physics step, while swipes and keys move it
 * between lanes at x -2.5, 0 and 2.5, make it jump, or duck it to half height. Touches pass
 * through DetectSwipe and SendSwipe to PlayerMovement_OnSwipe, which calls the same goRight,
 * goLeft, jump and playerDown methods the keys call. Update spreads lane moves over frames using
 * startPos and the two movement flags, and it ends a duck only after goBackUp sets isDown. Start
 * applies the saved character's mesh and material, and tutorialStatus steps through the tutorial
 * hints.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// Payload of one detected swipe; PlayerMovement_OnSwipe acts only on Direction.
/// </summary>
public struct SwipeData
{
    public Vector2 StartPosition;
    public Vector2 EndPosition;
    public SwipeDirection Direction;
}
public enum SwipeDirection
{
    Up,
    Down,
    Left,
    Right
}
public class PlayerMovement : MonoBehaviour
{
   
    //forces
    public Rigidbody rb;
    public float forwardForce = 2000f; //if this changes also change in the obstacles script moving boxes and death particles script when the player is going down
    public float sidewaysForce = 500f;
    public float jumpForce = 2f;
    public float jumpFallMultiplier = 2.5f;
    /// <summary>
    /// leftMovement and rightMovement are nonzero while a lane move is in progress. The 2.5 stored
    /// in them is only a flag, because Update ends a move by position, and goRight and goLeft
    /// refuse to start while either one is set.
    /// </summary>
    float leftMovement;
    float rightMovement;
    /// <summary>
    /// X where the current lane move began; Update snaps the player to startPos plus or minus 2.5
    /// when the move ends.
    /// </summary>
    float startPos;
    /// <summary>
    /// Resources path of the character material, built in Start so the particle systems can load
    /// the same material.
    /// </summary>
    string matName;
    public float swipeLeftRightSpeed = 20f; //how fast you are going to move on swipe left or right
    public bool isGrounded; //to check if player is on ground

    //sound effects
    public AudioSource playerAudioSource;
    public AudioClip jumpSFX;
    public AudioClip swipeDownSFX;
    public AudioClip swipeRightLeftSFX;
    public ParticleSystem jumpParticles;
    public GameObject playerDownParticles;

    //tutorial elements
    public int tutorialStatus;
    public GameObject leftArrowTutorial;
    public GameObject touchAndHoldTutorialText;
    /// <summary>
    /// Set true by goBackUp one second after ducking. Update undoes the duck only while this is
    /// true and the duck key is not held, and jumps and swipe sounds are refused while it is true.
    /// </summary>
    private bool isDown;
    public GameObject endLevelParticles;
    public GameObject Player; //pentru a schimba materialul jocului in gameplay scrip(de a afisa playerul intr-un shop)
    public ParticleSystem playerDeathParticles;
    public ParticleSystem playerJumpParticles;
    //animations
    public Animator handAnim;
    public Animator rightArrowAnim;
    public Animator leftArrowAnim;
    public Text testingText;

    //events
    public static event System.Action<SwipeData> OnSwipe = (SwipeData a) => { };

    //swiping system
    Vector2 fingerDownPosition;
    Vector2 fingerUpPosition;

    [SerializeField]
    private bool detectSwipeOnlyAfterRelease = false;

    //mobile controls
    [SerializeField]
    private float minDistanceForSwipe = 20f;
    void Start()
    {

        OnSwipe += PlayerMovement_OnSwipe;

        // Values of currentChar outside 1 to 10, including 0 when the key was never saved, match
        // no case and keep the mesh and material set in the scene.
        switch (PlayerPrefs.GetInt("currentChar"))
        {
            case 1:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/Box01");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_dice");
                    break;
                }
            case 2:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/Box02");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_dice");
                    break;
                }
            case 3:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_brick_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_brick");
                    break;
                }
            case 4:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_box_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_box");
                    break;
                }
            case 5:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_cake_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_cake");
                    break;
                }
            case 6:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_cheese_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_cheese");
                    break;
                }
            case 7:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_dice_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_dice");
                    break;
                }
            case 8:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_safe_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_safe");
                    break;
                }
            case 9:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_toster_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_toster");
                    break;
                }
            case 10:
                {
                    Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_icecube_text");
                    Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_ice");
                    break;
                }
        }

        // The shared material keeps the asset's own name (material would give an instanced copy
        // named "... (Instance)"), so the particles load the same material from this folder.
        matName = "Mesh/character/Materials/" + Player.GetComponentInChildren<Renderer>().sharedMaterial.name;
        // The death, jump and duck particles all render with the character's material.
        playerDeathParticles.GetComponent<ParticleSystemRenderer>().material = Resources.Load<Material>(matName);
        playerJumpParticles.GetComponent<ParticleSystemRenderer>().material = Resources.Load<Material>(matName);
        playerDownParticles.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().material = Resources.Load<Material>(matName);
    }
    void OnDestroy()
    {
        OnSwipe -= PlayerMovement_OnSwipe;
    }
    void FixedUpdate() //chemam la fiecare unit de timp
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with a 0.02 s step the
        // player gets 2000 × 0.02 = 40 units of force along z each physics step.
        rb.AddForce(0, 0, forwardForce * Time.deltaTime);

        // Falling below y -1 ends the game, and EndGame is called again on every physics step
        // while the player stays below.
        if (rb.position.y < -1f)
        {
            FindObjectOfType<GameManager>().EndGame();
        }

    }

    void OnCollisionEnter(Collision collisionInfo) //cand atinge cu ceva
    {
        // Only colliders tagged Ground restore the jump; jump clears the flag again.
        if (collisionInfo.collider.tag == "Ground") //dar cand atinge este Ground
        {
            isGrounded = true;//atunci are valoarea true pentru a putea sari
        }
    }
    void Update()
    {
        // Every touch writes the same two positions, so several fingers share one anchor.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                fingerUpPosition = touch.position;
                fingerDownPosition = touch.position;
            }

            //Detects Swipe while finger is still moving
            if (!detectSwipeOnlyAfterRelease && touch.phase == TouchPhase.Moved)
            {
                fingerDownPosition = touch.position;
                DetectSwipe();
            }

            //Detects swipe after finger is released
            if (touch.phase == TouchPhase.Ended)
            {
                fingerDownPosition = touch.position;
                DetectSwipe();
            }
        }
        // Past z 1350 the end-of-level particles are switched on; the check runs every frame and
        // never switches them off.
        if (transform.position.z >= 1350)
        {
            endLevelParticles.SetActive(true);
        }

        // A lane move advances by swipeLeftRightSpeed per second until x passes startPos + 2.5 or
        // reaches 2.5, then snaps to startPos + 2.5. From x 0 at speed 20 and 60 frames per
        // second, x climbs about 0.333 per frame to 2.667 after eight frames, and the ninth frame
        // sets it to 2.5.
        if (rightMovement > 0)
        {
            if (transform.position.x > (startPos + 2.5f) || transform.position.x >= 2.5f)
            {
                rightMovement = 0;
                transform.position = new Vector3(startPos + 2.5f, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(transform.position.x + swipeLeftRightSpeed * Time.deltaTime, transform.position.y, transform.position.z);
            }
        }

        // Mirror of the right move: it stops once x passes startPos - 2.5 or reaches -2.5.
        if (leftMovement > 0)
        {
            if (transform.position.x < (startPos - 2.5f) || transform.position.x <= -2.5f)
            {
                leftMovement = 0;
                transform.position = new Vector3(startPos - 2.5f, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(transform.position.x - swipeLeftRightSpeed * Time.deltaTime, transform.position.y, transform.position.z);
            }
        }
        //KEYBOARD CONTROLS

        if (Input.GetKeyDown("d"))
        {
            goRight();
        }

        // The duck key sits in the else branch of the a key, so pressing a in a frame skips both
        // the duck and the stand-up check for that frame.
        if (Input.GetKeyDown("a"))
        {
            goLeft();
        }
        else if (Input.GetKey("s"))
        {
            playerDown();
        }
        else
        {
            // The player stands back up only after goBackUp has set isDown, so a duck lasts at
            // least one second. Holding s longer keeps the player down, because playerDown then
            // does nothing and this branch is not reached.
            if (isDown == true)
            {
                // Stops the looping duck sound and restores full volume for the next clip.
                playerAudioSource.loop = false;
                playerAudioSource.Stop();
                playerAudioSource.volume = 1f;
                transform.localScale = new Vector3(transform.localScale.x, 1f, transform.localScale.z);
                playerDownParticles.SetActive(false);
                isDown = false;

            }
        }

        // While falling, gravity times (jumpFallMultiplier - 1) is added to the velocity. With
        // gravity y of -9.81 and a multiplier of 2.5, the fall accelerates at about 24.5 instead
        // of 9.81 units per second squared.
        if (rb.velocity.y < 0)
        {
            rb.velocity += Vector3.up * Physics.gravity.y * (jumpFallMultiplier - 1) * Time.deltaTime;
        }

        if (Input.GetKeyDown(KeyCode.Space) && isGrounded == true && isDown == false)
        {

            jump();

        }



        // Step 3 waits for distance, not input: at z 715 the duck hint appears and the tutorial
        // then waits for a duck.
        if (tutorialStatus == 3)
        {
            if (transform.position.z >= 715)
            {
                tutorialStatus++;
                touchAndHoldTutorialText.SetActive(true);


            }
        }
    }
    /// <summary>
    /// Routes a swipe to the same methods the keys use. Up swipes are dropped while isDown is true,
    /// and jump itself also checks isGrounded.
    /// </summary>
    public void PlayerMovement_OnSwipe(SwipeData data)
    {
        if (data.Direction == SwipeDirection.Right)
        {
            goRight();
        }
        if (data.Direction == SwipeDirection.Left)
        {
            goLeft();
        }
        if (data.Direction == SwipeDirection.Up && isDown == false)
        {
            jump();
        }
        if (data.Direction == SwipeDirection.Down)
        {
            playerDown();
        }

    }
    /// <summary>
    /// Starts a lane move unless x is exactly 2.5 or another move is already running.
    /// </summary>
    public void goRight()
    {
        if (transform.position.x != 2.5f && leftMovement == 0 && rightMovement == 0)
        {
            rightMovement = 2.5f;
            startPos = transform.position.x;
            playSwipeSound();
        }
        // The tutorial step advances even when the move was refused. Invoke finds displayLeftArrow
        // by name one second later, so renaming that method breaks the hint without a compile
        // error.
        if (tutorialStatus == 0)
        {
            rightArrowAnim.SetBool("rightDone", true);
            handAnim.SetBool("rightDone", true);


            Invoke("displayLeftArrow", 1f);

            tutorialStatus++;

        }
    }
    public void goLeft()
    {
        if (transform.position.x != -2.5f && rightMovement == 0 && leftMovement == 0)
        {
            leftMovement = 2.5f;
            startPos = transform.position.x;
            playSwipeSound();
        }
        // Step 1 counts only while the object holding leftArrowAnim is active.
        if (tutorialStatus == 1 && leftArrowAnim.gameObject.activeSelf)
        {
            leftArrowAnim.SetBool("leftDone", true);
            handAnim.SetBool("leftDone", true);



            tutorialStatus++;

        }
    }
    /// <summary>
    /// The impulse is (0, 4, 0) × jumpForce, so the default of 2 gives an upward impulse of 8.
    /// isGrounded stays false until the next Ground collision, which blocks a second jump in the
    /// air.
    /// </summary>
    public void jump()
    {
        if (isGrounded == true && isDown == false)
        {

            playerAudioSource.clip = jumpSFX;
            // Sound plays only when the saved sound setting is exactly 1.
            if (PlayerPrefs.GetInt("sound") == 1)
                playerAudioSource.Play();
            jumpParticles.Play();
            rb.AddForce(new Vector3(0, 4, 0) * jumpForce, ForceMode.Impulse);
            isGrounded = false;
            // Jumping at step 2 removes the arrow and hand hints for good.
            if (tutorialStatus == 2)
            {
                Destroy(leftArrowAnim.gameObject);
                Destroy(handAnim.gameObject);


                tutorialStatus++;
            }


        }
    }
    /// <summary>
    /// Halves the player's height, loops the duck sound at 0.35 volume and shows the duck
    /// particles, then schedules goBackUp one second later; Update does the actual stand-up.
    /// </summary>
    public void playerDown()
    {
        // A held key or a second swipe while already ducked starts nothing again.
        if (isGrounded == true && isDown == false && playerDownParticles.activeSelf == false)
        {

            transform.localScale = new Vector3(transform.localScale.x, 0.5f, transform.localScale.z);

            playerAudioSource.clip = swipeDownSFX;
            playerAudioSource.loop = true;
            playerAudioSource.volume = 0.35f;
            if (PlayerPrefs.GetInt("sound") == 1)
                playerAudioSource.Play();
            playerDownParticles.SetActive(true);
            if (tutorialStatus == 4)
            {
                Destroy(touchAndHoldTutorialText);
                tutorialStatus++;
            }
            // Invoke looks the method up by name, so renaming goBackUp breaks the stand-up without
            // a compile error.
            Invoke("goBackUp", 1);


        }
    }
    /// <summary>
    /// Only marks the duck as finished; Update restores scale, sound and particles on the first
    /// frame after this in which the duck key is not held.
    /// </summary>
    public void goBackUp()
    {
        isDown = true;
    }
    void displayLeftArrow()
    {
        leftArrowTutorial.SetActive(true);
    }
    void playSwipeSound()
    {
        // Skipped while isDown is true, which leaves the looping duck sound playing.
        if (PlayerPrefs.GetInt("sound") == 1 && isDown == false)
        {
            playerAudioSource.clip = swipeRightLeftSFX;
            playerAudioSource.Play();
        }
    }
    /// <summary>
    /// The axis with the larger distance decides the direction, and ties go horizontal. From an
    /// anchor at (100, 100) to (130, 110), the horizontal distance of 30 beats both 20 and the
    /// vertical 10, so a Right swipe is sent and the anchor then moves to (130, 110).
    /// </summary>
    public void DetectSwipe()
    {
        if (SwipeDistanceCheckMet())
        {
            if (IsVerticalSwipe())
            {
                var direction = fingerDownPosition.y - fingerUpPosition.y > 0 ? SwipeDirection.Up : SwipeDirection.Down;
                SendSwipe(direction);
            }
            else
            {
                var direction = fingerDownPosition.x - fingerUpPosition.x > 0 ? SwipeDirection.Right : SwipeDirection.Left;
                SendSwipe(direction);
            }

            fingerUpPosition = fingerDownPosition;

        }

    }
    private bool IsVerticalSwipe()
    {
        return VerticalMovementDistance() > HorizontalMovementDistance();
    }

    private bool SwipeDistanceCheckMet()
    {
        return VerticalMovementDistance() > minDistanceForSwipe || HorizontalMovementDistance() > minDistanceForSwipe;
    }

    private float VerticalMovementDistance()
    {
        return Mathf.Abs(fingerDownPosition.y - fingerUpPosition.y);
    }

    private float HorizontalMovementDistance()
    {
        return Mathf.Abs(fingerDownPosition.x - fingerUpPosition.x);
    }

    /// <summary>
    /// StartPosition holds the latest point and EndPosition holds the anchor. The data goes
    /// straight to PlayerMovement_OnSwipe, which reads only Direction, rather than through OnSwipe.
    /// </summary>
    public void SendSwipe(SwipeDirection direction)
    {
        SwipeData swipeData = new SwipeData()
        {
            Direction = direction,
            StartPosition = fingerDownPosition,
            EndPosition = fingerUpPosition
        };

        PlayerMovement_OnSwipe(swipeData);
    }
}
