/*
 * Sets the trail's material from the saved character choice. Each frame it moves the trail object
 * to the player's x and z while the player is low and visible.
 */
using UnityEngine;

public class trailMovement : MonoBehaviour
{
    /// <summary>
    /// Player whose position the trail follows and whose mesh renderer state gates that following.
    /// </summary>
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {

        // Values of currentChar outside 1 to 10, including 0 when the key was never saved, keep
        // the trail's existing material.
        switch (PlayerPrefs.GetInt("currentChar"))
        {
            case 1:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/default_trail");
                    break;
                }
            case 2:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/Box02 (Instance)");

                    break;
                }
            case 3:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/brick_trail");
                    break;
                }
            case 4:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_box_text (Instance)");
                    break;
                }
            case 5:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/cake_trail");

                    break;
                }
            case 6:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/cheese_trail");
                    break;
                }
            case 7:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/dice_trail");
                    break;
                }
            case 8:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_safe_text (Instance)");
                    break;
                }
            case 9:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/toaster_trail");
                    break;
                }
            case 10:
                {
                    GetComponent<TrailRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_icecube_text (Instance)");
                    break;
                }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Above y 1.75, or while the player's mesh renderer is off, the trail stays where it was.
        // Its own height is never changed.
        if (Player.transform.position.y <= 1.75f && Player.gameObject.GetComponentInChildren<MeshRenderer>().enabled == true)
        {
            transform.position = new Vector3(Player.transform.position.x, transform.position.y, Player.transform.position.z);
        }
    }
}
