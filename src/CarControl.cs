/*
 * Drives a four-wheel car from keyboard input: steering runs in the physics step, while W and S
 * build a shared torque that is written to all four wheels each frame. The wheel meshes follow
 * their colliders' poses, the red light objects swap while S is held, and the engine pitch tracks
 * speed. When the bottom marker rises above the top marker, the car counts as flipped, and a
 * coroutine shows particles, fades out and reloads the Forest scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarControl : MonoBehaviour
{
    public float maxSteerAngle = 30f;
    public float motorForce = 50f;

    private float m_horizontalInput;
    private float m_verticalInput;
    private float m_steeringAngle;

    public WheelCollider frontDriverW;
    public WheelCollider frontPassengerW;
    public WheelCollider rearDriverW;
    public WheelCollider rearPassengerW;
    public Transform frontDriverT;
    public Transform frontPassengerT;
    public Transform rearDriverT;
    public Transform rearPassengerT;

    private float mdefaultMotorForce;
    private float mdefaultmaxSteerAngle;

    void Start()
    {
        // Caches the inspector values; the halved steer limit in Update is taken from the cached
        // one, so it does not shrink again on every frame.
        mdefaultMotorForce = motorForce;
        mdefaultmaxSteerAngle = maxSteerAngle;
        BlackScreen = GameObject.FindWithTag("BlackScreen");
    }

    public void GetInput()
    {
        // Axes are halved to -0.5..0.5, so full left with maxSteerAngle 30 gives a 15 degree wheel
        // angle.
        m_horizontalInput = Input.GetAxis("Horizontal") * 0.5f;
        m_verticalInput = Input.GetAxis("Vertical") * 0.5f;
    }

    private void Steer()
    {
        m_steeringAngle = maxSteerAngle * m_horizontalInput;
        frontDriverW.steerAngle = m_steeringAngle;
        frontPassengerW.steerAngle = m_steeringAngle;
    }

    private void Accelerate()
    {
        frontDriverW.motorTorque = m_verticalInput * motorForce;
        frontPassengerW.motorTorque = m_verticalInput * motorForce;
        rearDriverW.motorTorque = m_verticalInput * motorForce;
        rearPassengerW.motorTorque = m_verticalInput * motorForce;
    }

    private void UpdateWheelPoses()
    {
        UpdateWheelPose(frontDriverW, frontDriverT);
        UpdateWheelPose(frontPassengerW, frontPassengerT);
        UpdateWheelPose(rearDriverW, rearDriverT);
        UpdateWheelPose(rearPassengerW, rearPassengerT);
    }

    private void UpdateWheelPose(WheelCollider _collider, Transform _transform)
    {
        Vector3 _pos = _transform.position;
        Quaternion _quat = _transform.rotation;

        // The collider's world pose overwrites the starting values, so the visible wheel matches
        // the simulated one.
        _collider.GetWorldPose(out _pos, out _quat);

        _transform.position = _pos;
        _transform.rotation = _quat;

    }

    void FixedUpdate()
    {
        // Torque is not set here; Update writes it each frame from speed.
        GetInput();
        Steer();
        UpdateWheelPoses();
    }

    float speed;
    bool W_down;
    bool S_down;

    public GameObject redOff;
    public GameObject redOn;
    public Transform top;
    public Transform bottom;
    public GameObject crashParticles;
    private GameObject BlackScreen;
    bool crashed;
    IEnumerator Crash()
    {
        crashParticles.SetActive(true);
        yield return new WaitForSeconds(1f);
        BlackScreen.SendMessage("FadeOut");
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Forest");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            W_down = true;
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            W_down = false;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            S_down = true;
            redOn.SetActive(true);
            redOff.SetActive(false);
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            S_down = false;
            redOn.SetActive(false);
            redOff.SetActive(true);
        }

        // Below 3000, speed grows 25000 per second (about 0.12 s from zero); between 3000 and 3500
        // it grows 1000 per second.
        if (speed < 3000 && W_down == true)
        {
            speed = speed + Time.deltaTime * 25000;
        }
        else if (speed < 3500 && W_down == true)
        {
            speed = speed + Time.deltaTime * 0.2f * 5000;
        }


        if (speed > -3000 && S_down == true)
        {
            speed = speed - Time.deltaTime * 25000;
        }
        else if (speed > -3500 && S_down == true)
        {
            speed = speed - Time.deltaTime * 0.2f * 5000;
        }
        // Holding both keys makes the W and S steps cancel out; releasing both drops speed
        // straight to 0.
        if (W_down == false && S_down == false)
        {
            speed = 0;
        }

        // This reads the torque written on the previous frame, since the new value is assigned
        // just below.
        if (frontDriverW.motorTorque > 2000)
        {
            maxSteerAngle = mdefaultmaxSteerAngle / 2;
        }
        frontDriverW.motorTorque = speed;
        frontPassengerW.motorTorque = speed;
        rearDriverW.motorTorque = speed;
        rearPassengerW.motorTorque = speed;

        // bottom above top means the car is upside down.
        if (bottom.position.y > top.position.y && !crashed)
        {
            // crashed keeps the crash from starting more than once while the car stays flipped.
            crashed = true;
            StartCoroutine(Crash());
        }
        // Pitch follows speed: 3000 gives 1.45, and -3000 gives 0.55.
        carSound.pitch = 1f + speed*0.00015f;
    }
    public AudioSource carSound;

}
