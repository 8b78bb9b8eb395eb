/*
 * First-person controller that does nothing while Time.timeScale is 0. Each frame it turns the
 * body and camera from mouse or touch input and bobs the camera between two anchor transforms with
 * footstep sounds. When grounded it rebuilds the walking velocity, then it applies gravity and
 * moves the CharacterController. GameManager.singleton flags choose mobile, pad or keyboard input
 * at each step, and moveDirection and speed persist between frames.
 */
using UnityEngine;

public class PlayerSystem : MonoBehaviour
{
    [Header("Player Variables")]
    public Transform PlayerCamera;
    public Transform CamPos_Norm;
    public Transform CamPos_Down;
    /// <summary>
    /// 0 moves the camera toward CamPos_Down and 1 toward CamPos_Norm; HeadBob flips it between
    /// these two values.
    /// </summary>
    public int HeadBobDir;
    /// <summary>
    /// Grows by (speed - 2) per second while moving; once past 1 it resets and HeadBobDir flips, so
    /// at speed 6 it flips every 0.25 s.
    /// </summary>
    float HeadBobWait;
    public float MousSensitivity;
    /// <summary>
    /// Total pitch input, kept between -90 and 85 apart from the camera's euler angle, which wraps
    /// at 360.
    /// </summary>
    float xAxisClamp;
    float yAxisClamp;
    CharacterController controller;
    public AudioSource mySound;
    public AudioClip[] footsteps;

    [Header("Settings")]
    public bool _Headbob = true;
    public float speed = 6.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    Vector3 moveDirection = Vector3.zero;

    [Header("Mobile Inputs")]
    public Joystick myJoystick;
    public FixedTouchField myTouchField;

    void Start()
    {
        controller = GetComponent <CharacterController>();
        // Update skips all movement while the time scale is 0, so it is set to 1 here.
        Time.timeScale = 1;
    }

    void Update()
    {
        if (Time.timeScale > 0)
        {
            RotateThePlayer();
            if(_Headbob)
            {
                HeadBob();
            }
            if (controller.isGrounded)
            {
                WalkAround();
            }
            else
            {
                if (moveDirection.y < transform.position.y-30)
                {
                    FallAround();
                }
            }

            MoveTheController();
        }
    }
    void RotateThePlayer()
    {
        //Inpust From Mouse Or Touch Screen
        float DirX = 0;
        float DirY = 0;
        if (GameManager.singleton.PlayOnMobile)
        {
            DirX = myTouchField.TouchDist.x / 10;
            DirY = myTouchField.TouchDist.y / 10;
        }
        else
        {
            DirX = Input.GetAxis("Mouse X");
            DirY = Input.GetAxis("Mouse Y");
        }

        //Read Directions
        float YRotApi = DirX * MousSensitivity;
        float XRotApi = DirY * MousSensitivity;

        //----Controller Modificator----
        if (GameManager.singleton.PlayWithPad)
        {
            // Only yaw is boosted on a pad: with sensitivity 2 and DirX 1 it turns 3.5 instead of
            // 2.
            YRotApi = DirX * MousSensitivity * 1.75f;
        }

        //Player Rotation Clamps
        xAxisClamp -= XRotApi;
        yAxisClamp -= YRotApi;

        //What Is My Character Looking At
        Vector3 OriRot = transform.rotation.eulerAngles;
        Vector3 CamRot = PlayerCamera.rotation.eulerAngles;

        //Clamp And Rotate Char And Camera
        OriRot.y += YRotApi;
        CamRot.y += YRotApi;
        CamRot.x -= XRotApi;
        CamRot.z = 0;

        //Character Up And Down Clamp
        if (xAxisClamp > 85)
        {
            xAxisClamp = 85;
            CamRot.x = 85;
        }else if (xAxisClamp < -90)
        {
            xAxisClamp = -90;
            CamRot.x = 270;
        }
        //Change My Rotation
        transform.rotation = Quaternion.Euler(OriRot);
        PlayerCamera.rotation = Quaternion.Euler(CamRot);
    }
    void WalkAround()
    {
        if (GameManager.singleton.PlayOnMobile)
        {
            moveDirection = new Vector3(myJoystick.Horizontal, 0, myJoystick.Vertical);
        }
        else
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        }
        moveDirection = transform.TransformDirection(moveDirection);
        // Sprint changes below set speed after this multiplication, so they take effect next
        // frame.
        moveDirection *= speed;

        // Keyboard or trigger input overwrites speed on every grounded frame; on mobile this is
        // skipped, so MobileRun's toggle persists.
        if(!GameManager.singleton.PlayOnMobile)
        {
            if(!GameManager.singleton.PlayWithPad)
            {
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    speed = 9;
                }
                else
                {
                    speed = 6;
                }
            }
            else
            {
                if (Input.GetAxis("LeftTrigger") != 0.0f)
                {
                    speed = 9;
                }
                else
                {
                    speed = 6;
                }
            }
        }

    }
    public void MobileRun()
    {
        // Toggles between walk 6 and run 9; any other value becomes 9.
        if (speed == 9)
            speed = 6;
        else
            speed = 9;

    }
    void HeadBob()
    {
        float DirH = 0;
        float DirV = 0;
        if (GameManager.singleton.PlayOnMobile)
        {
            DirH = myJoystick.Horizontal;
            DirV = myJoystick.Vertical;
        }
        else
        {
            DirH = Input.GetAxisRaw("Horizontal");
            DirV = Input.GetAxisRaw("Vertical");
        }
                
        // A 0.4 dead zone on either axis decides whether the player counts as moving.
        if (DirV < -0.4f || DirV > 0.4f || DirH < -0.4f || DirH > 0.4f)
        {
            if(HeadBobDir == 0)
            {
                PlayerCamera.position = Vector3.Lerp(PlayerCamera.position, CamPos_Down.position, (speed) * Time.deltaTime);
            }
            else if(HeadBobDir == 1)
            {
                PlayerCamera.position = Vector3.Lerp(PlayerCamera.position, CamPos_Norm.position, (speed) * Time.deltaTime);
            }

            HeadBobWait += (speed-2) * Time.deltaTime;
            if(HeadBobWait > 1)
            {
                if (HeadBobDir == 0)
                {
                    // Footsteps play only on the flip from down to normal, so at speed 6 there is
                    // one step every 0.5 s.
                    Footsteps();
                    HeadBobDir = 1;
                }
                else if (HeadBobDir == 1)
                {
                    HeadBobDir = 0;
                }
                HeadBobWait = 0;
            }
        }
        else
        {
            PlayerCamera.position = Vector3.Lerp(PlayerCamera.position, CamPos_Norm.position,  8 * Time.deltaTime);
        }
    }
    void Footsteps()
    {
        int RandClip = Random.Range(0, footsteps.Length);
        mySound.clip = footsteps[RandClip];
        mySound.Play();
    }
    void FallAround()
    {
        Vector3 AirDir = Vector3.zero;
        // Air steering reads keyboard axes even on mobile; a sixth of it is added to the kept
        // velocity each frame, so it builds up.
        AirDir = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
        AirDir = transform.TransformDirection(AirDir);
        AirDir = AirDir / 6;
        moveDirection += AirDir;
    }
    void MoveTheController()
    {
        // Grounded frames first reset y to 0 in WalkAround, so y is just -gravity*dt there;
        // airborne frames keep adding to it.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    public void TeleportTheController(Vector3 newPosition)
    {
        // Move takes an offset, so the player moves by the gap to newPosition and collisions
        // still apply.
        controller.Move(newPosition - transform.position);
    }
}
