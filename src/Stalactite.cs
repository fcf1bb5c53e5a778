/*
 * When a collider enters the trigger, this spawns a copy of the stal prefab at spawn_pos and swaps
 * to the second sprite. The copy is destroyed after two seconds, and Reset restores the first
 * sprite and the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stalactite : MonoBehaviour
{

    [SerializeField] private GameObject stal;
    [SerializeField] private PolygonCollider2D the_collider;
    [SerializeField] private SpriteRenderer the_renderer;
    [SerializeField] private Vector3 spawn_pos;
    [SerializeField] private Sprite first, second;

    private GameObject stal_copy;
    
    void OnTriggerEnter2D(Collider2D collider)
    {
        stal_copy = Instantiate(stal, spawn_pos, Quaternion.identity);

        the_renderer.sprite = second;
        // Disabling the trigger stops repeat spawns until Reset re-enables it.
        the_collider.enabled = false;
        StartCoroutine(Remover(stal_copy));
    }

    public void Reset()
    {
        the_collider.enabled = true;
        the_renderer.sprite = first;
    }

    IEnumerator Remover(GameObject removed)
    {
        yield return new WaitForSeconds(2f);

        // The copy may already have been destroyed during the wait.
        if(removed != null)
        {
            Destroy(removed);
        }
    }

}
