using UnityEngine;

public class BigDollAnimator : MonoBehaviour
{
    public delegate void OnActiveAction();
    public static event OnActiveAction OnActive;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // Raised on every enable; the null check skips it when nothing has subscribed.
        if (OnActive != null) OnActive();
    }

    void OnDisable()
    {

    }
}
