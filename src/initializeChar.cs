/*
 * Applies the player's chosen look at scene start. The integer stored under "currentChar" selects
 * a material and a mesh loaded from Resources, and both are assigned to the first Renderer and
 * MeshFilter found on Player or its children.
 */
using UnityEngine;

public class initializeChar : MonoBehaviour {

    public GameObject Player;

	// Use this for initialization
	void Start () {
        // Only the values 1 through 10 match a case. Any other value, including the 0 that GetInt
        // returns for a missing key, leaves the player's scene mesh and material unchanged.
        switch (PlayerPrefs.GetInt("currentChar"))
        {
            // Cases 1, 2 and 7 share the cube_dice mesh and differ only in material, so one shape
            // appears with three textures.
            case 1:
                // Resources.Load returns null when a path is not found in a Resources folder, and
                // that null is assigned as-is, so each path must match the asset layout exactly.
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/Box01");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_dice");
                break;
            case 2:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/Box02");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_dice");
                break;
            case 3:
                // From this case on, most material names are the mesh name plus "_text". Case 10
                // differs, pairing cube_icecube_text with the cube_ice mesh. Adding a character
                // means adding a case with both paths.
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_brick_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_brick");
                break;
            case 4:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_box_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_box");
                break;
            case 5:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_cake_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_cake");
                break;
            case 6:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_cheese_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_cheese");
                break;
            case 7:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_dice_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_dice");
                break;
            case 8:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_safe_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_safe");
                break;
            case 9:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_toster_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_toster");
                break;
            case 10:
                Player.GetComponentInChildren<Renderer>().material = Resources.Load<Material>("Mesh/character/Materials/cube_icecube_text");
                Player.GetComponentInChildren<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_ice");
                break;

        }
		
	}
}
