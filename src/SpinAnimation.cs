using UnityEngine;

public class SpinAnimation : MonoBehaviour
{
    // Degrees per second about the y axis.
    public float speed = 90;

    void Update()
    {
        transform.localEulerAngles += Vector3.up * speed * Time.deltaTime;
    }
}
