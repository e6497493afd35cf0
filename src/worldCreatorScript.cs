/*
 * Fills the track with random content once at Start. Walking z upward in rows, it may place a
 * diamond in one of three lanes and places one obstacle group per row, parented under obstacles.
 * Box runs push z further, so every later row shifts by the run's length.
 */
using UnityEngine;

public class worldCreatorScript : MonoBehaviour
{
    public GameObject jumpObst;
    public GameObject holdObst;
    public GameObject Box;
    public GameObject Diamond;
    public GameObject obstacles;
    public GameObject moveableBox;
    GameObject newObstacle;
    float pos;
    // Start is called before the first frame update
    void Start()
    {
        // The body adds 74 and the loop adds 1, so rows are 75 apart. The first row is at z 74,
        // and with no box run the last is at 1424, because the loop exits once z before the body
        // passes 1400.
        for (int i = 0; i <= 1400; i++)
        {
            i += 74;

            // Random.Range with int arguments excludes the maximum, so this is a one-in-three
            // chance. The inner switch picks x -2.5, 0 or 2.5 evenly, and diamonds sit 25 ahead of
            // the row and are not parented under obstacles.
            if (Random.Range(1, 4) == 1)
            {
                switch (Random.Range(1, 4))
                {
                    case 1:
                        {
                            Instantiate(Diamond, new Vector3(-2.5f, 1.25f, (i + 25)), Quaternion.identity);
                            break;
                        }
                    case 2:
                        {
                            Instantiate(Diamond, new Vector3(0f, 1.25f, (i + 25)), Quaternion.identity);
                            break;
                        }
                    case 3:
                        {
                            Instantiate(Diamond, new Vector3(2.5f, 1.25f, (i + 25)), Quaternion.identity);
                            break;
                        }

                }


            }
            // Seven equally likely cases: a jump obstacle 2 in 7, a hold obstacle 2 in 7, a box
            // run 1 in 7 and a moveable box 2 in 7.
            switch (Random.Range(1, 8))
            {
                case 1:
                    {
                        // Each obstacle is created at one position, parented, then moved.
                        // SetParent keeps the world position by default, so only the last position
                        // assignment decides where it ends up.
                        newObstacle = Instantiate(jumpObst, new Vector3(8.5f, -0.5f, i), Quaternion.identity);
                        newObstacle.transform.SetParent(obstacles.transform);
                        newObstacle.transform.position = new Vector3(-0.3f, -0.5f, i);

                        break;
                    }
                case 2:
                    {
                        newObstacle = Instantiate(holdObst, new Vector3(9.54f, 3.8f, i), Quaternion.identity);
                        newObstacle.transform.SetParent(obstacles.transform);
                        newObstacle.transform.position = new Vector3(0.75f, 3.8f, i);
                        break;
                    }

                case 3:
                    {
                        // The bound is drawn again on every check, and each draw is 3 to 5. So j
                        // up to 3 always passes, 4 passes two times in three, 5 one time in three,
                        // and a run has 3 to 5 boxes.
                        for (int j = 1; j <= Random.Range(3, 6); j++)
                        {
                            newObstacle = Instantiate(Box, new Vector3(9.54f, 3.8f, i), Quaternion.identity);
                            newObstacle.transform.SetParent(obstacles.transform);
                            // Each box advances the row's z by 40 before it is placed, and the
                            // advance carries into the outer loop. From a row at 74, three boxes
                            // land at 114, 154 and 194, and the next row is at 195 + 74 = 269.
                            i += 40;
                            switch (Random.Range(1, 4))
                            {
                                // Boxes go at x -4.37, 4.37 or 0, at height 1.5.
                                case 1:
                                    {
                                        newObstacle.transform.position = new Vector3(-4.37f, 1.5f, i);
                                        
                                        break;
                                    }

                                case 2:
                                    {
                                        newObstacle.transform.position = new Vector3(4.37f, 1.5f, i);
                                        
                                        break;
                                    }

                                case 3:
                                    {
                                        newObstacle.transform.position = new Vector3(0f, 1.5f, i);
                                       
                                        break;
                                    }

                            }


                        }
                        break;
                    }

                case 4:
                    {
                        newObstacle = Instantiate(holdObst, new Vector3(9.54f, 3.8f, i), Quaternion.identity);
                        newObstacle.transform.SetParent(obstacles.transform);
                        newObstacle.transform.position = new Vector3(0.75f, 3.8f, i);

                        break;
                    }
                case 5:
                    {
                        newObstacle = Instantiate(jumpObst, new Vector3(8.5f, -0.5f, i), Quaternion.identity);
                        newObstacle.transform.SetParent(obstacles.transform);
                        newObstacle.transform.position = new Vector3(-0.3f, -0.5f, i);
                        break;
                    }
                case 6:
                    {
                        // Moveable boxes are created and kept at x 8.48.
                        newObstacle = Instantiate(moveableBox, new Vector3(8.48f, 1.5f, i), Quaternion.identity);
                        newObstacle.transform.SetParent(obstacles.transform);
                        newObstacle.transform.position = new Vector3(8.48f, 1.5f, i);
                        break;
                    }
                case 7:
                    {
                        newObstacle = Instantiate(moveableBox, new Vector3(8.48f, 1.5f, i), Quaternion.identity);
                        newObstacle.transform.SetParent(obstacles.transform);
                        newObstacle.transform.position = new Vector3(8.48f, 1.5f, i);
                        break;
                    }

            }


        }
    }
}
