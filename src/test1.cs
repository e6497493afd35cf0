using UnityEngine;
using System;
using System.Runtime.CompilerServices;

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
        float num = maxSize - minSize;
        // Sine in [-1,1] maps to [0,1] then scales; with defaults the height swings 0.2 to 2.
        // Period is 2π/speed seconds.
        float num2 = (Mathf.Sin(Time.time * speed) + 1f)/2f * num + minSize;
        Vector3 localScale = transform.localScale;
        float single4;
        localScale.y = single4 = num2;
        Vector3 vector2;
        // Write the copy back, since editing the returned Vector3 alone leaves the scale
        // unchanged.
        transform.localScale = vector2 = localScale;
    }

    public virtual void Main()
    {
    }
}
