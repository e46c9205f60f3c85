/*
 * Moves from the Vertical and Horizontal axes along local x and y, then clamps world x and z to
 * the bounds and forces y to 0.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float MoveSpeed = 10;

    public float MaxX= 31.4f;
    public float MaxZ = 47.9f;
    public float MinX = -31.4f;
    public float MinZ = -47.9f;

    void FixedUpdate()
    { 
        float V = Input.GetAxis("Vertical");
        float H = Input.GetAxis("Horizontal");
        if (V != 0 || H != 0)
        {
            transform.Translate(new Vector3(H, V, 0) * MoveSpeed * Time.deltaTime);
        }
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, MinX, MaxX), 0, Mathf.Clamp(transform.position.z, MinZ, MaxZ));
    }
}
