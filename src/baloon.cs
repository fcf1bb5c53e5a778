/*
 * Holds a balloon frozen at its starting pose until Set releases it.
 */
using UnityEngine;

public class baloon : MonoBehaviour
{
    private Vector3 Starting_Position;
    private Quaternion Starting_Rotation;
    private Rigidbody2D m_Rigidbody;

    void Start()
    {
        m_Rigidbody = gameObject.GetComponent<Rigidbody2D>();
        m_Rigidbody.constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
        Starting_Position = transform.position;
        Starting_Rotation = transform.rotation;
    }

    public void Set()
    {
        m_Rigidbody.constraints = RigidbodyConstraints2D.None;
    }

    /// <summary>
    /// Freezes the balloon again and moves it back to the position and rotation recorded in Start.
    /// </summary>
    public void Reset()
    {
        m_Rigidbody.constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
        transform.position = Starting_Position;
        transform.rotation = Starting_Rotation;
    }
}
