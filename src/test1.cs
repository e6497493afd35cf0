/*
 * Each frame, sets the object's vertical scale on a sine wave between minSize and maxSize, with
 * speed setting how fast it cycles.
 */
using UnityEngine;
using System;

[Serializable]
public partial class test1 : MonoBehaviour
{
    public test1()
    {
        maxSize = 2f;
        minSize = 0.2f;
        speed = 1f;
    }

    public virtual void Update()
    {
        float range = maxSize - minSize;
        // Maps sine's -1..1 range to 0..1, so sine 1 gives maxSize and -1 gives minSize.
        float height = (Mathf.Sin(Time.time * speed) + 1f)/2f * range + minSize;
        // The scale is a struct value, so it is copied, edited and assigned back.
        Vector3 localScale = transform.localScale;
        localScale.y = height;
        transform.localScale = localScale;
    }
}
