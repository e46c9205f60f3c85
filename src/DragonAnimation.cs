/*
 * Loops through frames as a flipbook, advancing one texture every frame seconds.
 */
using UnityEngine;

public class DragonAnimation : MonoBehaviour
{
    public Texture[] frames;
    public float frame;
    private float nexttime;
    int i =0;
    // Use this for initialization
    void Start()
    {
        nexttime = 0;

    }
    // Update is called once per frame
    void Update()
    {
        if (Time.time > nexttime)
        {
            // Because nexttime starts at 0, the first update already moves to index 1.
            i++;
            if (i >= frames.Length)
            {
                i = 0;
            }
            nexttime = Time.time + frame;
        }
        // The current texture is written every update, even when the index did not change.
        gameObject.GetComponent<Renderer>().material.mainTexture = frames[i];

    }
}
