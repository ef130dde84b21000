using UnityEngine;

public class Ending : MonoBehaviour
{
    bool forestSceneWaiting=true;
    private void OnTriggerStay2D(Collider2D collider)
    {
        // Runs ForestScene only once per instance, for any collider staying inside.
        if (forestSceneWaiting)
        {
            TalkScripts.Instance.ForestScene();

            forestSceneWaiting = false;
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
