/*
 * Starts a short attack on a "Left" button press when no attack is running: it enables a trigger
 * collider, plays a clip and counts down, then disables the trigger, while the Animator's
 * "Attacking" bool mirrors the state each frame.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    bool hit = false;
    float attackCd = 0.05f;
    float attackTimer;
    public Collider2D attackTrigger;
    Animator anim;
    public AudioClip saw;
    void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = saw;
    }
    void Awake(){
        if (attackTrigger != null)
            attackTrigger.enabled = false;
    }
    void Update()
    {
        // Presses during a running attack are ignored, so the timer is never restarted mid-swing.
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Left") && hit == false)
        {
            hit = true;
            attackTimer = attackCd;
            attackTrigger.enabled = true;
            GetComponent<AudioSource>().Play();
        }
        if (hit == true)
        {
            // The trigger stays on through the frame where the timer drops to zero or below and
            // switches off on the next, so it lasts at least attackCd seconds.
            if (attackTimer > 0)
            {
                attackTimer -= Time.deltaTime;
            } else
            {
                hit = false;
                attackTrigger.enabled = false;
            }
        }
        anim = gameObject.GetComponent<Animator>();
        anim.SetBool("Attacking", hit);
    }
}
