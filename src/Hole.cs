/*
 * Keeps spawning random prefabs from mole at this position, rescheduling itself after each spawn.
 */
using UnityEngine;

public class Hole : MonoBehaviour
{
    public GameObject[] mole; //bikin array
    private int randMole;

    public int intervalMin=2;
    public int intervalMax = 10;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes the maximum, so delays are whole seconds from 2 to 9 by
        // default.
        Invoke("Spawn", Random.Range(intervalMin, intervalMax));
    }

    private void Spawn()
    {
        randMole = Random.Range(0, mole.Length);

        Instantiate(mole[randMole], transform.position, Quaternion.identity);
        Invoke("Spawn", Random.Range(intervalMin, intervalMax));

    }
}
