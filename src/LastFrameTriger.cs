using UnityEngine;

public class LastFrameTriger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Subscribes in Start, so a trigger raised before this runs is never seen here.
        GameManager.LastSceneHasTrigered += SetTriger;
    }
    void OnDestroy()
    {
        GameManager.LastSceneHasTrigered -= SetTriger;
    }
    void SetTriger()
    {transform.position = new Vector3(gameObject.transform.position.x,0,gameObject.transform.position.y);
    }
}
