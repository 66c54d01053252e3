using UnityEngine;

public class FloatingText : MonoBehaviour
{
    public float destroyTime = 1f;
    public Vector2 offset = new Vector2(0,2);
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, destroyTime);
        // Offset is relative to the parent, two units above by default.
        transform.localPosition = offset;

    }

    
}
