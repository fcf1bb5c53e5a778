/*
 * Drives a vehicle, with an optional trailer (remork), that stays frozen at its starting pose
 * until Run frees it and powers its front and back wheel joints. Start records the starting poses
 * of the car and trailer and freezes both. Update cuts the motors once the car falls below y -6.
 * Reset puts the car and trailer back, stops every wheel and clears counted, the flag Finish uses
 * to count each car once.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
    public float speed;
    public float torque;
    /// <summary>
    /// Finish sets this to true on the first touch and Reset clears it, so each car counts once per
    /// run.
    /// </summary>
    public bool counted;
    [SerializeField] WheelJoint2D FrontTire;
    [SerializeField] WheelJoint2D BackTire;
    [SerializeField] WheelJoint2D MiddleTire;
    public AudioSource engine;
    /// <summary>
    /// JointMotor2D is a struct, so each change takes effect only after it is assigned back to a
    /// joint's motor property.
    /// </summary>
    private JointMotor2D motorFront,motorBack;
    private Vector3 Starting_Position, Remork_position;
    private Quaternion Starting_Rotation, Remork_rotation;
    private Rigidbody2D m_Rigidbody;
    public GameObject remork;
    [SerializeField] GameObject R_FrontTire, R_MiddleTire, R_BackTire;// Remork's Tire

    void Start()
    {
        m_Rigidbody = gameObject.GetComponent<Rigidbody2D>();
        m_Rigidbody.constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
        Starting_Position = transform.position;
        Starting_Rotation = transform.rotation;
        if (remork != null)
        {
            remork.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
            Remork_position = remork.transform.position;
            Remork_rotation = remork.transform.rotation;
        }
    }

    void Update()
    {
        // The isPlaying check limits the shutdown to the first frame below the bound, because
        // engine.Stop clears it.
        if (transform.position.y < -6.0f && engine.isPlaying) //OUT OF BOUND
        {
            engine.Stop();
            motorFront.motorSpeed = 0;
            motorBack.motorSpeed = 0;
            FrontTire.motor = motorFront;
            BackTire.motor = motorBack;
        }
    }

    public void Run()
    {
        // Removes the freeze that Start and Reset apply, so the car can move.
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        FrontTire.useMotor = true;
        BackTire.useMotor = true;
        motorFront.motorSpeed = speed;
        motorFront.maxMotorTorque = torque;
        FrontTire.motor = motorFront;
        motorBack.motorSpeed = speed;
        motorBack.maxMotorTorque = torque;
        BackTire.motor = motorFront;
        engine.Play();
        if (remork != null)
        {
        remork.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        }
    }

    public void Reset()
    {
        m_Rigidbody.constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
        transform.position = Starting_Position;
        transform.rotation = Starting_Rotation;

        // Car
        FrontTire.useMotor = false;
        BackTire.useMotor = false;
        // Both rigidbodies of each wheel joint are stopped, the wheel and the body it is attached
        // to, so no motion carries into the next run.
        FrontTire.connectedBody.velocity = Vector3.zero;
        FrontTire.connectedBody.angularVelocity = 0;
        FrontTire.attachedRigidbody.velocity = Vector3.zero;
        FrontTire.attachedRigidbody.angularVelocity = 0;
        FrontTire.connectedBody.transform.rotation = new Quaternion(); // Revert Erasing
        BackTire.connectedBody.velocity = Vector3.zero;
        BackTire.connectedBody.angularVelocity = 0;
        BackTire.attachedRigidbody.velocity = Vector3.zero;
        BackTire.attachedRigidbody.angularVelocity = 0;
        BackTire.connectedBody.transform.rotation = new Quaternion(); // Revert Erasing
        // The middle wheel is optional and has no motor, so only its spin and rotation are reset.
        if (MiddleTire != null)
        {
            MiddleTire.connectedBody.angularVelocity = 0; // Revert Erasing
            MiddleTire.connectedBody.transform.rotation = new Quaternion();
            MiddleTire.attachedRigidbody.angularVelocity = 0; // Revert Erasing
            MiddleTire.attachedRigidbody.transform.rotation = new Quaternion();
        }
        engine.Stop();
        // Remork 
        if (remork != null)
        {
            // The trailer is frozen and moved back before its wheels are stopped, matching the
            // car's own order above.
            remork.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
            remork.transform.position = Remork_position;
            remork.transform.rotation = Remork_rotation;
            if (R_FrontTire != null)
            {
                R_FrontTire.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                R_FrontTire.GetComponent<Rigidbody2D>().angularVelocity = 0;
                R_FrontTire.transform.rotation = new Quaternion(); // Revert Erasing
            }
            if (R_MiddleTire != null)
            {
                R_MiddleTire.transform.rotation = new Quaternion(); // Revert Erasing
                R_MiddleTire.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                R_MiddleTire.GetComponent<Rigidbody2D>().angularVelocity = 0;
            }
            if (R_BackTire != null)
            {
                R_BackTire.transform.rotation = new Quaternion(); // Revert Erasing
                R_BackTire.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                R_BackTire.GetComponent<Rigidbody2D>().angularVelocity = 0;
            }
        }
        counted = false;
    }
}
