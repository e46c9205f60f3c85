/*
 * Moves its object along world -Z at Speed units a second and jumps it to WarpTarget's position
 * once Time.time reaches 2·rate, then every 2·rate seconds after.
 */
using UnityEngine;

public class Scroller : MonoBehaviour
{
    public GameObject WarpTarget;

    float nextime;
    public float rate;
    public float Speed = 1;

    void Start()
    {
        nextime = rate;
    }
    void Update()
    {
        gameObject.transform.Translate(0, 0, -Speed * Time.deltaTime, Space.World);
        if (Time.time >= nextime+rate)
        {
            gameObject.transform.position = WarpTarget.transform.position;
            nextime = Time.time + rate;
        }
    }
}
