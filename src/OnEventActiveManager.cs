using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;

public class OnEventActiveManager : MonoBehaviour
{
    public List<OnEventComponentBase> OnEventComponents;

    // Use this for initialization
    void Start()
    {
        // FindObjectsOfTypeAll also returns components on inactive GameObjects, whose Start never
        // runs, so those subscribe here.
        OnEventComponents = Resources.FindObjectsOfTypeAll<OnEventComponentBase>().ToList();

        foreach (var component in OnEventComponents)
        {
            component.Active();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
