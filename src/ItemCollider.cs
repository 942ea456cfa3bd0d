using UnityEngine;

public class ItemCollider : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs each physics step while another collider stays inside this trigger.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        int v = 0;
        Debug.Log("=======Hit Lihs: " + v++);
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("========Enter Lips hit");
    }
}
