using UnityEngine;

public class followPlayerNoJump : MonoBehaviour {

    public GameObject Player;

    // Update is called once per frame
    void Update()
    {
        // Tracks the player's x and z but keeps its own height, so player jumps do not move this
        // object.
        transform.position = new Vector3(Player.transform.position.x, transform.position.y, Player.transform.position.z);
    }
}
