/*
 * Spawns a short-lived hit particle and a tag-specific floating text whenever a collider tagged
 * "Mole" or "Human" enters this trigger; other tags produce nothing.
 */
using UnityEngine;

public class AttackTrigger : MonoBehaviour
{
    public GameObject probaParticle;
    
    public GameObject floatingTextMole;
    public GameObject floatingTextHuman; 
 

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Mole")
        {
            GameObject probaParticleClone = Instantiate(probaParticle, transform.position, Quaternion.identity);
            Destroy(probaParticleClone, .5f);
            // Parenting the text to this object makes FloatingText's localPosition offset relative
            // to it.
            Instantiate(floatingTextMole, transform.position, Quaternion.identity, transform);
        }
       else  if (col.gameObject.tag == "Human")
        {
            GameObject probaParticleClone = Instantiate(probaParticle, transform.position, Quaternion.identity);
            Destroy(probaParticleClone, .5f);

            Instantiate(floatingTextHuman, transform.position, Quaternion.identity, transform);
        }
    }

}
