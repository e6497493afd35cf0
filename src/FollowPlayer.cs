using UnityEngine;

public class FollowPlayer : MonoBehaviour {

    public Transform player;

    public Vector3 offset;

    // Update is called once per frame
    void Update()
    {
        // Only the depth follows the player; x and y stay fixed, so the camera does not follow
        // sideways movement or jumps.
        transform.position = new Vector3(transform.position.x, transform.position.y, player.position.z + offset.z);
    }
}
