/*
 * Invokes a configurable UnityEvent, then deactivates and reactivates this GameObject.
 */
using UnityEngine;
using UnityEngine.Events;

public class EditorFunctionExecute : MonoBehaviour {
    public UnityEvent MyEvent;

    public void Execute()
    {
        MyEvent.Invoke();

        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
