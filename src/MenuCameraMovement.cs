/*
 * Moves this object along z at camSpeed units per second and jumps two wall objects forward so
 * they keep reappearing ahead of it.
 */
using UnityEngine;

public class MenuCameraMovement : MonoBehaviour {

    public float camSpeed;

    public GameObject Wall1;
    public GameObject Wall2;

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + camSpeed * Time.deltaTime);
        // A wall 600 or more units behind jumps ahead by 1260.16; for example, a wall at z 0 with
        // the camera at 600 moves to 1260.16.
        if ((Wall1.transform.position.z - transform.position.z) <= -600)
        {
            Wall1.transform.position = new Vector3(Wall1.transform.position.x, Wall1.transform.position.y, Wall1.transform.position.z + 1260.16f);
        }
        if ((Wall2.transform.position.z - transform.position.z) <= -600)
        {
            Wall2.transform.position = new Vector3(Wall2.transform.position.x, Wall2.transform.position.y, Wall2.transform.position.z + 1260.16f);
        }
    }
}
