/*
 * Walks the object along x toward the world x of the last click and keeps its y and z. The static
 * CanStap flag pauses the walk without dropping the target, and Stop drops the target.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public static bool CanStap;
    public static bool GoToAnotherRoom;
    public float speed;
    float targetX;
    bool walking = false;

    private static PlayerMove instance;
    public static PlayerMove Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<PlayerMove>();
            }

            return instance;
        }
    }

    void Start()
    {
        CanStap = true;
        GoToAnotherRoom = false;
    }

    // A click sets the walk target to the world x under the mouse.
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            targetX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            walking = true;
        }
        if (CanStap && walking)
        {
            // At speed 4 and 0.1 s frames each step is 0.4, so walking from 2 to 0 takes 5 frames.
            // MoveTowards returns the exact target once it is within one step, so the equality
            // check below ends the walk.
            float x = Mathf.MoveTowards(transform.position.x, targetX, speed * Time.deltaTime);
            transform.position = new Vector3(x, transform.position.y, transform.position.z);
            walking = x != targetX;
        }
    }

    public void Stop()
    {
        walking = false;
    }
}
