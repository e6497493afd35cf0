/*
 * Sets a level's look once when the scene starts. One of two wall layouts is switched on at
 * random. Then a single wall material is copied onto every direct child of all four wall groups
 * and of the obstacle group. The material comes from a color name stored in PlayerPrefs under
 * "currentlySelectedColor", or from an even random pick among six when that key holds "none". A
 * stored name is used for one load only: the key is written back to "none" afterwards, so the next
 * load rolls randomly unless the key is set again first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every GameObject and Material field read in Start must be assigned in the inspector before the
/// scene runs, because Start uses each of them directly.
/// </summary>
public class ColorPickerScript : MonoBehaviour {
   

    /// <summary>
    /// Two alternative wall layouts, each split into a left and a right group. Start activates
    /// exactly one pair and only ever calls SetActive(true), so the other pair keeps whatever
    /// active state it has in the scene.
    /// </summary>
    public GameObject WallType1L;
    public GameObject WallType2L;
    public GameObject WallType1R;
    public GameObject WallType2R;
    /// <summary>
    /// Parent of the obstacles; its direct children get the same material as the walls, so
    /// obstacles always match the chosen wall color.
    /// </summary>
    public GameObject Obstacles;

    public Camera mainCam;

    public Color red = new Color(248, 71, 71, 0);
    public Color green;
    public Color blue;
    public Color purple;
    public Color orange;
    public Color white;

    /// <summary>
    /// Six wall materials, one per color choice; Start copies exactly one of them onto every
    /// recolored renderer, so each one that can be picked needs to be assigned.
    /// </summary>
    public Material redWalls;
    public Material whiteWalls;
    public Material orangeWalls;
    public Material purpleWalls;
    public Material blueWalls;
    public Material greenWalls;

    // Use this for initialization
    void Start () {
        // With int bounds Random.Range excludes the upper bound, so this gives 1 or 2 with equal
        // odds; 1 picks the first layout pair and 2 picks the second.
        int wallTypeInt = UnityEngine.Random.Range(1, 3);
        if (wallTypeInt == 1)
        {
            WallType1L.SetActive(true);
            WallType1R.SetActive(true);
        }
        else
        {
            WallType2L.SetActive(true);
            WallType2R.SetActive(true);
        }

        // Only the exact value "none" means no color was requested; every other stored value takes
        // the else branch, including values that match no named case there.
        if (PlayerPrefs.GetString("currentlySelectedColor") == "none")
        {
            // The upper bound 7 is excluded, so rolls 1 through 6 map one-to-one onto the six
            // cases below; for example, a roll of 4 gives purple walls.
            int randomColorPicker = UnityEngine.Random.Range(1, 7);
            // Every case runs the same five loops and differs only in the material. Adding a color
            // means adding a case here, raising the Range bound above, and adding a matching named
            // case in the else branch.
            switch (randomColorPicker)
            {
                // Roll 1 gives redWalls, the same result as a stored "red" below.
                case 1:
                    // Iterating a Transform visits only its direct children, so deeper descendants
                    // keep their materials, and each direct child needs a Renderer for the
                    // assignment to work. The inactive layout pair is recolored too, so whichever
                    // pair was switched on shows the chosen color.
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    // Obstacles are recolored last with the same material, so walls and obstacles
                    // always match.
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    break;
                // Roll 2 gives greenWalls, the same result as a stored "green".
                case 2:
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    break;
                // Roll 3 gives blueWalls, the same result as a stored "blue".
                case 3:
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    break;
                // Roll 4 gives purpleWalls, the same result as a stored "purple".
                case 4:
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    break;
                // Roll 5 gives orangeWalls, the same result as a stored "orange".
                case 5:
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    break;
                // Roll 6, the highest value the roll can return, gives whiteWalls, the same result
                // as a stored "white".
                case 6:
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    break;
            }
        }
        else
        {
            // Matching is exact and case-sensitive: "Red" or " red" matches no case, so no
            // material is assigned and every renderer keeps its scene material. The key is still
            // reset afterwards.
            switch (PlayerPrefs.GetString("currentlySelectedColor"))
            {
                // A stored "red" applies redWalls to all five groups, as random roll 1 does.
                case "red":
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = redWalls;
                    }
                    break;
                // A stored "green" applies greenWalls everywhere, as roll 2 does.
                case "green":
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = greenWalls;
                    }
                    break;
                // A stored "blue" applies blueWalls everywhere, as roll 3 does.
                case "blue":
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = blueWalls;
                    }
                    break;
                // A stored "purple" applies purpleWalls everywhere, as roll 4 does.
                case "purple":
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = purpleWalls;
                    }
                    break;
                // A stored "orange" applies orangeWalls everywhere, as roll 5 does.
                case "orange":
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = orangeWalls;
                    }
                    break;
                // A stored "white" applies whiteWalls everywhere, as roll 6 does.
                case "white":
                    foreach (Transform child in WallType1L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in WallType1R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in WallType2L.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in WallType2R.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    foreach (Transform child in Obstacles.transform)
                    {
                        child.gameObject.GetComponent<Renderer>().material = whiteWalls;
                    }
                    break;
            }
            // This uses up the request. It runs after the switch whether or not a case matched, so
            // a stored color affects only this load, and the next Start sees "none" and rolls at
            // random.
            PlayerPrefs.SetString("currentlySelectedColor", "none");
        }
        
	}
}
