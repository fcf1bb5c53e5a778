/*
 * Joins two node objects, start and end, as a beam, spring or rope once Set is called, and tints
 * itself by how much load its joints carry while the simulation runs. Set stores the current pose
 * and adds hinge and spring joints. Reset puts that pose back and deletes every joint, so Set must
 * run before Reset. When a joint breaks, the piece plays a snap sound, hides its rope line and
 * spawns a short-lived burst effect. The general component on the main camera is shared state: it
 * supplies the eraser and drawing flags and handles removal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Beam : MonoBehaviour
{
    /// <summary>
    /// Material 5 makes a spring in Set, with no hinges and a stiff, fast spring. For ropes, 3 and
    /// 4 choose spring settings, and any other value leaves the joint defaults.
    /// </summary>
    public int material;
    public GameObject start, end;
    [SerializeField] AudioSource snap;
    [SerializeField] float BreakForce;
    [SerializeField] GameObject Bomb;
    public bool is_base, is_rope;

    private Rigidbody2D m_Rigidbody;
    private SpriteRenderer m_Renderer;
    private CapsuleCollider2D m_Collider;
    private LineRenderer m_Line;
    /// <summary>
    /// Update recolours only when this count is a multiple of four, so every fourth frame.
    /// </summary>
    private int counter;
    private general script;
    /// <summary>
    /// Written by Set and read back by Reset, so Reset is only meaningful after a Set.
    /// </summary>
    private Vector3 old_position;
    private Quaternion old_rotation;

    //Joints
    private HingeJoint2D start_joint, end_joint;
    /// <summary>
    /// For non-rope pieces both fields are used; a rope reuses end_joint2 for its end spring.
    /// </summary>
    private SpringJoint2D start_joint2, end_joint2;
    private SpringJoint2D start_joint3, end_joint3;

    private GameObject Bomb_copy;
    /// <summary>
    /// Rope lengths from the centre to each node at the moment of Set, which FixedUpdate compares
    /// against.
    /// </summary>
    private float distance1, distance2;

    void Start()
    {
        // Start caches these components, which Set and Reset rely on, so Start must have run
        // before either is called.
        script = Camera.main.GetComponent<general>();
        m_Renderer = gameObject.GetComponent<SpriteRenderer>();
        m_Rigidbody = gameObject.GetComponent<Rigidbody2D>();
        m_Collider = gameObject.GetComponent<CapsuleCollider2D>();
        m_Line = gameObject.GetComponent<LineRenderer>();
    }

    void Update()
    {
        if (counter % 4 == 0 && start_joint != null && end_joint != null) //JOINT IMPULSE
        {
            // The load is the sum of both hinge reaction forces over twice BreakForce. With
            // BreakForce 100 and forces 60 and 40, impulse = 100/200 = 0.5, giving the colour (1,
            // 0.5, 0.5). Only hinged pieces reach this point, because springs never get
            // start_joint.
            float impulse = (start_joint.GetReactionForce(0.01f).magnitude + end_joint.GetReactionForce(0.01f).magnitude) / (BreakForce * 2);
            if (!is_base)
            {
                // Non-base pieces are drawn half transparent; base pieces stay opaque.
                m_Renderer.color = new Color(1, 1 - impulse, 1 - impulse, 0.5f); //JOINT OVERHEAT
            }
            else
            {
                m_Renderer.color = new Color(1, 1 - impulse, 1 - impulse, 1f);
            }
        }
        if (is_rope && start != null)
        {
            if (start_joint3 != null)//JOINT OVERHEAT
            {
                float impulse = (start_joint3.GetReactionForce(0.01f).magnitude + end_joint2.GetReactionForce(0.01f).magnitude) / (BreakForce * 2);
                m_Line.material.color = new Color(1, 1 - impulse, 1 - impulse, 1f);
            }
            // The line is redrawn every frame between the two nodes, since the rope collider is
            // off during simulation.
            m_Line.SetPosition(0, start.transform.position);
            m_Line.SetPosition(1, end.transform.position);
        }
        counter++;
    }

    void FixedUpdate()
    {
        if (is_rope)
        {
            if (start_joint3 != null)//FIXING SPRINGS DISTANCES
            {
                // When a node comes closer than its length at Set, that spring is switched off.
                // The rope then only pulls when stretched and goes slack instead of pushing.
                if ((start.transform.position - transform.position).magnitude < distance1)
                {
                    start_joint3.enabled = false;                    
                }
                else if(start_joint3.enabled == false)
                {
                    start_joint3.enabled = true;
                }
            }
            if (end_joint2 != null)
            {
                if((end.transform.position - transform.position).magnitude < distance2)
                {
                    end_joint2.enabled = false;
                }
                else if (end_joint2.enabled == false)
                {
                    end_joint2.enabled = true;
                }
            }
        }
    }

    public void Set()
    {
        old_position = transform.position;
        old_rotation = transform.rotation;
        if (!is_rope)
        {
            // Springs skip the hinges so that only the spring joints hold them and they can
            // stretch.
            if (material != 5) //material == 5 is spring
            {
                //BEAM ATTACHING
                start_joint = gameObject.AddComponent<HingeJoint2D>();
                start_joint.connectedBody = start.GetComponent<Rigidbody2D>();
                // An anchor of ±0.625 puts each hinge at one end of the 1.25-wide collider used
                // during simulation. The connected anchor (0,0) is the node's centre.
                start_joint.anchor = new Vector2(0.625f, 0f);
                start_joint.connectedAnchor = new Vector2(0, 0);
                start_joint.breakForce = BreakForce;
                start_joint.useLimits = false;
                start_joint.enableCollision = false;

                end_joint = gameObject.AddComponent<HingeJoint2D>();
                end_joint.connectedBody = end.GetComponent<Rigidbody2D>();
                end_joint.anchor = new Vector2(-0.625f, 0f);
                end_joint.connectedAnchor = new Vector2(0, 0);
                end_joint.breakForce = BreakForce;
                end_joint.useLimits = false;
                end_joint.enableCollision = false;
                
            }

            start_joint2 = gameObject.AddComponent<SpringJoint2D>();
            start_joint2.enableCollision = false;
            start_joint2.connectedBody = start.GetComponent<Rigidbody2D>();
            // Each spring anchor goes to the end that faces its node in local x. For example, a
            // node at local x 0.6 gets +0.65, and a node at -0.3 gets -0.65.
            if (transform.InverseTransformPoint(start.transform.position).x > 0)
            {
                start_joint2.anchor = new Vector2(0.65f, 0f);
            }
            else
            {
                start_joint2.anchor = new Vector2(-0.65f, 0f);
            }
            start_joint2.connectedAnchor = new Vector2(0, 0);
            start_joint2.breakForce = BreakForce;

            end_joint2 = gameObject.AddComponent<SpringJoint2D>();
            end_joint2.enableCollision = false;
            end_joint2.connectedBody = end.GetComponent<Rigidbody2D>();
            if (transform.InverseTransformPoint(end.transform.position).x > 0)
            {
                end_joint2.anchor = new Vector2(0.65f, 0f);
            }
            else
            {
                end_joint2.anchor = new Vector2(-0.65f, 0f);
            }
            end_joint2.connectedAnchor = new Vector2(0, 0);
            end_joint2.breakForce = BreakForce;

            // For a SpringJoint2D, frequency 0 makes the joint fully stiff, so beams behave
            // rigidly. Material 5 instead gets a very stiff spring with damping 0.8.
            switch (material)
            {
                case 5: //material == 5 is spring
                    start_joint2.dampingRatio = 0.8f;
                    start_joint2.frequency = 50;
                    end_joint2.dampingRatio = 0.8f;
                    end_joint2.frequency = 50;
                    break;
                default:
                    start_joint2.dampingRatio = 1;
                    start_joint2.frequency = 0;
                    end_joint2.dampingRatio = 1;
                    end_joint2.frequency = 0;
                    break;
            }

            // Unfreezes the body for simulation and widens the collider. Reset or Setsize with a
            // nonzero size returns it to 1 by 0.1.
            m_Rigidbody.constraints = RigidbodyConstraints2D.None;
            m_Collider.size = new Vector2(1.25f, 1f);
        }
        else // IS ROPE
        {
            start_joint3 = gameObject.AddComponent<SpringJoint2D>();
            start_joint3.connectedBody = start.GetComponent<Rigidbody2D>();
            start_joint3.breakForce = BreakForce;
            // The anchors are the nodes' current positions in this object's local space, so each
            // rope end attaches exactly where its node sits.
            start_joint3.anchor = transform.InverseTransformPoint(start.transform.position);
            start_joint3.connectedAnchor = Vector2.zero;

            end_joint2 = gameObject.AddComponent<SpringJoint2D>();
            end_joint2.enableCollision = false;
            end_joint2.connectedBody = end.GetComponent<Rigidbody2D>();
            end_joint2.anchor = transform.InverseTransformPoint(end.transform.position);
            end_joint2.connectedAnchor = Vector2.zero;
            end_joint2.breakForce = BreakForce;

            switch (material)
            {
                case 3:
                    start_joint3.dampingRatio = 0.3f;
                    start_joint3.frequency = 5;
                    end_joint2.dampingRatio = 0.3f;
                    end_joint2.frequency = 5;
                    break;
                case 4:
                    start_joint3.dampingRatio = 0.6f;
                    start_joint3.frequency = 10;
                    end_joint2.dampingRatio = 0.6f;
                    end_joint2.frequency = 10;
                    break;
            }

            distance1 = (start.transform.position - transform.position).magnitude;
            distance2 = (end.transform.position - transform.position).magnitude;

            // The rope collider is turned off during simulation, so the rope is shown only by its
            // line.
            m_Collider.enabled = false;
            m_Rigidbody.constraints = RigidbodyConstraints2D.None;
        }
    }

    public void Reset()
    {
        transform.position = old_position;
        transform.rotation = old_rotation;
        gameObject.GetComponent<Rigidbody2D>().constraints =
            RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
        // Clearing the hinge fields stops Update from reading joints that are about to be
        // destroyed.
        start_joint = null;
        start_joint2 = null;
        end_joint = null;
        end_joint2 = null;
        if (m_Line != null) //ROPE VISIBILITY
        {
            m_Line.enabled = true;
        }

        // Each call removes one component, and GetComponent then finds the next one. The removal
        // must be immediate: a deferred Destroy would leave the component in place and the loop
        // would never end.
        while (gameObject.GetComponent<DistanceJoint2D>() != null)
        {
            DestroyImmediate(gameObject.GetComponent<DistanceJoint2D>());
        }

        while (gameObject.GetComponent<HingeJoint2D>() != null)
        {
            DestroyImmediate(gameObject.GetComponent<HingeJoint2D>());
        }

        while (gameObject.GetComponent<SpringJoint2D>() != null)
        {
            DestroyImmediate(gameObject.GetComponent<SpringJoint2D>());
        }

        if (is_rope)
        {
            m_Collider.enabled = true;
            // Both kinds of piece return to the thin 1 by 0.1 collider they use while building.
            m_Collider.size = new Vector2(1f, 0.1f);
            m_Line.material.color = Color.white;
        }
        else
        {
            m_Renderer.color = Color.white;
            m_Collider.size = new Vector2(1f, 0.1f);
        }
    }

    /// <summary>
    /// Unity calls this for whichever joint on this object breaks. The effect is spawned at the
    /// connected node, each of the three burst systems emits 3 particles, and Bomb_deleter removes
    /// the effect after one second.
    /// </summary>
    void OnJointBreak2D(Joint2D brokenJoint)
    {
        snap.Play();
        if(m_Line!=null) //ROPE VISIBILITY
        {
            m_Line.enabled = false;
        }
        Bomb_copy = Instantiate(Bomb, brokenJoint.connectedBody.transform.position, Quaternion.identity);
        Bomb_copy.transform.Find("Burst").GetComponent<ParticleSystem>().Emit(3);
        Bomb_copy.transform.Find("Burst2").GetComponent<ParticleSystem>().Emit(3);
        Bomb_copy.transform.Find("Burst3").GetComponent<ParticleSystem>().Emit(3);
        StartCoroutine(Bomb_deleter(Bomb_copy));
    }

    /// <summary>
    /// Size 0 selects the larger collider used during simulation (1.25 by 1 for a beam, 1.3 by 0.7
    /// for a rope). Any other value selects the thin 1 by 0.1 collider.
    /// </summary>
    public void Setsize(int size)
    {
        if (!is_rope)
        {
            if (size == 0)
            {
                m_Collider.size = new Vector2(1.25f, 1f);
            }
            else
            {
                m_Collider.size = new Vector2(1f, 0.1f);
            }
        }
        else
        {
            if (size == 0)
            {
                m_Collider.size = new Vector2(1.3f, 0.7f);
            }
            else
            {
                m_Collider.size = new Vector2(1f, 0.1f);
            }
        }
    }

    void OnMouseDrag() //ERASER
    {
        // The rename makes Remover run once, although OnMouseDrag fires every frame of the drag.
        // Remover acts only in drawing mode, so the rename waits for it too.
        if (script.eraser && script.draw && name != "Removed")
        {
            name = "Removed";
            script.Remover(gameObject, 0);
        }
    }

    IEnumerator Bomb_deleter(GameObject the_Bomb)
    {
        // Waits one second of scaled game time before destroying the effect.
        yield return new WaitForSeconds(1f);
        Destroy(the_Bomb);
    }
}
