/*
 * Swings the object's x scale between about -4 and 4 at speed units per second, so it shrinks
 * through zero, mirrors and grows back.
 */
using UnityEngine;

public class moveBoxup : MonoBehaviour
{
    private bool right;
    public float speed = 7;

    private void Update()
    {
        // When right is true the x scale decreases; it starts false, so the scale first grows, and
        // it flips only after passing a bound.
        if (this.transform.localScale.x < -4f)
        {
            right = false;
        }
        if (this.transform.localScale.x > 4f)
        {
            right = true;
        }

        if (right)
        {
            this.transform.localScale = new Vector3(transform.localScale.x - speed * Time.deltaTime, this.transform.localScale.y, this.transform.localScale.z);
        }
        else
        {
            this.transform.localScale = new Vector3(transform.localScale.x + speed * Time.deltaTime, this.transform.localScale.y, this.transform.localScale.z);
        }
    }
}
