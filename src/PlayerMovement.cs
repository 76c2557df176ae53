/*
 * Moves a first-person CharacterController. W, A, S and D set direction flags on key down and
 * clear them on key up. While grounded, each held flag rebuilds the horizontal part of
 * moveDirection in local space and then converts it to world space. Left Shift switches between
 * walk and run speeds and alerts nearby enemies, the vertical part handles gravity and jumping,
 * and one Move call per frame applies the result. Only one footstep coroutine runs at a time,
 * playing steps while any direction flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private bool AbleToMove = true;
    private bool CanPlayFootstepSound = true;
    private float gravity = 20f;
    private Vector3 moveDirection = Vector3.zero;
    private float movementSpeed = 1.9f;
    float movementSpeedSideWays = 1.2f;
    public float WaitToPlayFootstepSoundAgain = 0.5f;
    float WaitToPlayFootstepSoundAgainDefault = 0.5f;
    private bool CanWalk;
    private bool CanWalkBack;
    private bool CanWalkRight;
    private bool CanWalkLeft;
    private float jumpForce = 5f;
    private float GravityMovementSpeed = -3f;
    public AudioClip footstepSound1;
    float RunMovementSpeed;
    float RunMovementSpeedSideWays;
    float WalkMovementSpeed;
    float WalkMovementSpeedSideWays;
    public bool CanRun = true;
    bool running;
    bool CanCrouch;
    float movementSpeedCrouch;
    float movementSpeedSidewaysCrouch;
    public float footstepVolume = 0.08f;
    float defaultFootstepVolume;
    public static int newSet;
    bool gettingHit;
    int lastFootstep;
    bool CanUncrouch = true;
    public bool stepsAttractEnemies = true;
    public bool canJump = true;

    void Start()
    {
        // Walk and run values are worked out once from the starting values: walk forward 1.9, walk
        // sideways 1.2 x 0.75 = 0.9, run forward 1.9 x 1.6 = 3.04, run sideways 1.2 x 1.6 = 1.92,
        // crouch 1.9 x 0.65 ≈ 1.24, and crouch sideways about 0.93.
        WaitToPlayFootstepSoundAgainDefault = WaitToPlayFootstepSoundAgain;
        WalkMovementSpeed = movementSpeed;
        // Strafing uses the starting 1.2 until a Shift release, EnableMovement, EnableRunning or
        // DisableRunning assigns this 0.9.
        WalkMovementSpeedSideWays = movementSpeedSideWays * 0.75f;
        RunMovementSpeed = movementSpeed * 1.6f;
        RunMovementSpeedSideWays = movementSpeedSideWays * 1.6f;
        movementSpeedCrouch = movementSpeed * 0.65f;
        movementSpeedSidewaysCrouch = movementSpeedCrouch * 0.75f;
        defaultFootstepVolume = footstepVolume;
    }

    void Update()
    {
        // This is moving code
        CharacterController controller = GetComponent<CharacterController>();
        // Turning movement off skips only the key reading; gravity, the Shift handling and Move
        // below still run every frame.
        if (AbleToMove)
        {

            if (Input.GetKeyDown(KeyCode.W))
            {
                CanWalk = true;
            }
            if (Input.GetKeyUp(KeyCode.W))
            {
                CanWalk = false;
                // Releasing a key drops the horizontal speed but keeps y, so any fall or jump
                // carries on.
                moveDirection = new Vector3(0, moveDirection.y, 0);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            // Horizontal speed is only rebuilt on the ground, so in the air the player keeps the
            // last direction and speed.
            if (CanWalk == true && controller.isGrounded == true)
            {
                moveDirection = new Vector3(0, moveDirection.y, movementSpeed);
                moveDirection = transform.TransformDirection(moveDirection);
            }

            if (Input.GetKeyDown(KeyCode.D))
            {
                CanWalkRight = true;
            }
            if (Input.GetKeyUp(KeyCode.D))
            {
                CanWalkRight = false;
                moveDirection = new Vector3(0, moveDirection.y, 0);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            if (CanWalkRight == true && controller.isGrounded == true)
            {
                moveDirection = new Vector3(movementSpeedSideWays, moveDirection.y, 0);
                moveDirection = transform.TransformDirection(moveDirection);
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                CanWalkLeft = true;
            }
            if (Input.GetKeyUp(KeyCode.A))
            {
                CanWalkLeft = false;
                moveDirection = new Vector3(0, moveDirection.y, 0);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            if (CanWalkLeft == true && controller.isGrounded == true)
            {
                moveDirection = new Vector3(-movementSpeedSideWays, moveDirection.y, 0);
                moveDirection = transform.TransformDirection(moveDirection);
            }


            if (Input.GetKeyDown(KeyCode.S)) 
            {
                CanWalkBack = true;
            }
            if (Input.GetKeyUp(KeyCode.S)) 
            {
                CanWalkBack = false;
                moveDirection = new Vector3(0, moveDirection.y, 0);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            if (CanWalkBack == true && controller.isGrounded == true)
            {
                // Walking back uses 70% of the forward speed, which is 1.9 x 0.7 = 1.33 while
                // walking.
                moveDirection = new Vector3(0, moveDirection.y, -movementSpeed*0.7f);
                moveDirection = transform.TransformDirection(moveDirection);
            }




            // The combined cases come last so they overwrite the single-key results. With W and D
            // held, the local vector becomes (sideways speed, y, forward speed). With opposite
            // keys such as W and S held, the later S block stays in effect.
            if (CanWalk == true && CanWalkRight == true && controller.isGrounded == true)
            {
                moveDirection = new Vector3(movementSpeedSideWays, moveDirection.y, movementSpeed);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            if (CanWalk == true && CanWalkLeft == true && controller.isGrounded == true)
            {
                moveDirection = new Vector3(-movementSpeedSideWays, moveDirection.y, movementSpeed);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            if (CanWalkBack == true && CanWalkRight == true && controller.isGrounded == true)
            {
                moveDirection = new Vector3(movementSpeedSideWays, moveDirection.y, -movementSpeed * 0.7f);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            if (CanWalkBack == true && CanWalkLeft == true && controller.isGrounded == true)
            {
                moveDirection = new Vector3(-movementSpeedSideWays, moveDirection.y, -movementSpeed * 0.7f);
                moveDirection = transform.TransformDirection(moveDirection);
            }



        }

        if (CanCrouch == false && CanUncrouch == true)
        {
            if (Input.GetKeyDown(KeyCode.LeftShift) && CanRun == true)
            {
                // Pressing Shift acts as a loud step: when stepsAttractEnemies is set, every
                // collider tagged "Enemy" within 8 units gets "TargetPlayer".
                Collider[] colliders = Physics.OverlapSphere(transform.position, 8);
                foreach (Collider hit in colliders)
                {
                    if (hit.transform.tag == "Enemy" && stepsAttractEnemies == true)
                    {
                        hit.SendMessage("TargetPlayer");
                    }
                }
                movementSpeed = RunMovementSpeed;
                movementSpeedSideWays = RunMovementSpeedSideWays;
                // Running halves the pause between steps, so 0.5 s becomes 0.25 s.
                WaitToPlayFootstepSoundAgain = WaitToPlayFootstepSoundAgainDefault / 2;
                // Stopping the footstep coroutine and re-arming the flag lets a step play at once
                // in the new rhythm, instead of waiting out the walking pause.
                StopAllCoroutines();
                CanPlayFootstepSound = true;
                running = true;

            }
            if (Input.GetKeyUp(KeyCode.LeftShift))
            {
                movementSpeed = WalkMovementSpeed;
                movementSpeedSideWays = WalkMovementSpeedSideWays;
                WaitToPlayFootstepSoundAgain = WaitToPlayFootstepSoundAgainDefault;
                running = false;

            }
        }

        // Grounded frames reset the fall speed to two frames of gravity, which keeps the
        // controller pressed down so isGrounded stays true; a jump replaces the value.
        moveDirection.y -= gravity * Time.deltaTime;
        // With canJump false this reset is skipped, so y keeps adding -gravity x dt on the ground
        // too. Example at 60 fps: dt ≈ 0.0167, so a grounded frame ends with y ≈ -0.67, and a jump
        // of 5 peaks after 5 / 20 = 0.25 s.
        if (controller.isGrounded == true && canJump == true)
        {
            moveDirection.y = -gravity * Time.deltaTime;
            if (Input.GetKeyDown(KeyCode.Space))
            {
                moveDirection.y = jumpForce;
            }
            else
            {
                moveDirection.y -= gravity * Time.deltaTime;
            }
        }
        // Move the controller
        controller.Move(moveDirection * Time.deltaTime);


        // Steps play while any direction flag is set, in the air as well, but only when no
        // footstep coroutine is waiting.
        if (CanWalk == true || CanWalkBack == true || CanWalkLeft == true || CanWalkRight == true)
        {

            if (CanPlayFootstepSound == true)
            {
                StartCoroutine(PlayFootStepSound());
            }
        }
       }

    public void DisableJump()
    {
        canJump = false;
    }

    public void EnableJump()
    {
        canJump = true;
    }

    /// <summary>
    /// Clearing the flag first keeps only one step cycle running. A cycle lasts 0.1 s plus the
    /// interval, about 0.6 s walking and 0.35 s running.
    /// </summary>
    IEnumerator PlayFootStepSound()
    {
        if (CanPlayFootstepSound == true)
        {
            CanPlayFootstepSound = false;

            yield return new WaitForSeconds(0.1f);

            AudioSource footstep = GetComponent<AudioSource>();
            footstep.pitch = Random.Range(0.95f, 1.05f);
            footstep.volume = footstepVolume;
            footstep.PlayOneShot(footstepSound1);
            yield return new WaitForSeconds(WaitToPlayFootstepSoundAgain);
            CanPlayFootstepSound = true;
        }
        yield return new WaitForSeconds(0.01f);
    }



    void OnEnable()
    {
        // Re-arms footsteps, because a cycle cut off mid-wait, such as when the GameObject is
        // deactivated, would leave the flag false.
        CanPlayFootstepSound = true;
    }

    public void DisableMovement()
    {
        AbleToMove = false;
        CanWalk = false;
        CanWalkBack = false;
        CanWalkLeft = false;
        CanWalkRight = false;
        // This clears the vertical speed too, so gravity starts again from zero.
        moveDirection = new Vector3(0, 0, 0);
        moveDirection = transform.TransformDirection(moveDirection);
    }

    public void EnableMovement()
    {
        AbleToMove = true;
        // The other direction flags are left as they are.
        CanWalk = false;
        CanPlayFootstepSound = true;
        movementSpeed = WalkMovementSpeed;
        movementSpeedSideWays = WalkMovementSpeedSideWays;
        WaitToPlayFootstepSoundAgain = WaitToPlayFootstepSoundAgainDefault;
        running = false;
    }

    public void DisableRunning()
    {
        // Both running methods force the walk values; they differ only in whether Shift can start
        // a run again.
        movementSpeed = WalkMovementSpeed;
        movementSpeedSideWays = WalkMovementSpeedSideWays;
        WaitToPlayFootstepSoundAgain = WaitToPlayFootstepSoundAgainDefault;
        running = false;
        CanRun = false;
    }

    public void EnableRunning()
    {
        movementSpeed = WalkMovementSpeed;
        movementSpeedSideWays = WalkMovementSpeedSideWays;
        WaitToPlayFootstepSoundAgain = WaitToPlayFootstepSoundAgainDefault;
        running = false;
        CanRun = true;
    }
}
