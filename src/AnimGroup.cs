/*
 * Moves the GAui components found under this object as one group: each coroutine starts the move
 * on active children, polls until none is animating, and AnimOut then deactivates the group.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//Very similar to UIAnimGroup, but this supports aggregating the outAnims of each child animator,
// so we can animate whole sections at once

public class AnimGroup: MonoBehaviour
{
    
    List<GAui> AnimList = new List<GAui>();

    void Awake()
    {
        // Collected once, and inactive children are skipped by default, so they never join the
        // list.
        AnimList = GetComponentsInChildren<GAui>().ToList();
    }

    public bool IsAnimating()
    {
        foreach (var anim in AnimList)
        {
            // An empty list returns false, so both wait loops end at once.
            if (anim.IsAnimating()) return true;
        }
        return false;
    }

    public IEnumerator AnimOut()
    {
        foreach (var anim in AnimList)
        {
            if (anim.gameObject.activeInHierarchy)
            {
                anim.MoveOut();
            }
        }
        while (IsAnimating())
        {
            // Polls every 0.05 seconds instead of every frame.
            yield return new WaitForSeconds(0.05f);
        }
        this.gameObject.SetActive(false);
        yield return null;

    }

    public IEnumerator AnimIn()
    {
        // The group is activated before the loop because its children would otherwise fail the
        // activeInHierarchy check and be skipped.
        this.gameObject.SetActive(true);
        foreach (var anim in AnimList)
        {
            if (anim.gameObject.activeInHierarchy)
            {
                anim.MoveIn();
            }
        }
        while (IsAnimating())
        {
            yield return new WaitForSeconds(0.05f);

        }
        yield return null;
    }
}
