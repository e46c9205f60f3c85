/*
 * Every SpawnTime seconds, spawns a random aerolite prefab at a random x on a fixed z line.
 */
using UnityEngine;

public class SpawnAerolite : MonoBehaviour
{
    public GameObject[] aerolite;

    float Times;
    public float SpawnTime = 1;
    
    void Start()
    {
        Times = SpawnTime;
    }

    void Update()
    {
        Times -= Time.deltaTime;
        if (Times <= 0)
        {  
            Spawn();
            Times = SpawnTime;
        }
    }

    void Spawn()
    {
        // The integer overload excludes the maximum, so the index stays within the array.
        GameObject a = aerolite[Random.Range(0, aerolite.Length)];

        // The spawner itself moves to the chosen point before instantiating there.
        transform.position = new Vector3(Random.Range(-26.5f, 28), 0, 52.5f);

        Instantiate(a, transform.position, transform.rotation);
    }
}
