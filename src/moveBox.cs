/*
 * Moves the object back and forth along x at speed units per second, reversing past -4.5 and 5.2,
 * with y and z kept fixed.
 */
using UnityEngine;

public class moveBox : MonoBehaviour
{
    private bool left;
    public float speed = 7.5f;

    private void Update()
    {
        // The direction flips only after a bound is crossed, so it can overshoot by one frame's
        // step; it first moves right.
        if (this.transform.position.x < -4.5f)
        {
            left = false;
        }
        if (this.transform.position.x > 5.2f)
        {
            left = true;
        }

        if (left)
        {
            this.transform.position = new Vector3(this.transform.position.x - speed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            this.transform.position = new Vector3(this.transform.position.x + speed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
        }
    }
}
