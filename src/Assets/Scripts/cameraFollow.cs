/*
 * Smoothly moves this object so the target sits at the horizontal centre of the main camera's
 * view, easing over dampTime. The velocity field carries SmoothDamp's state between frames.
 * Following stops once the target is gone.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
{
   public Transform target;
    public float dampTime = 0.15f;
   private Vector3 velocity = Vector3.zero;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
            if (target)
        {
            Vector3 point = Camera.main.WorldToViewportPoint(target.position);
            Vector3 delta = target.position - Camera.main.ViewportToWorldPoint(new Vector3(0.5f, point.y, point.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }        
    }
}
