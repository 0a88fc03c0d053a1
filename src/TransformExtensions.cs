using UnityEngine;

public static class TransformExtensions
{
    /// <summary>
    /// Counts the direct children whose own active flag is set, whether or not this transform is
    /// active in the hierarchy.
    /// </summary>
    public static int ChildCountActive(this Transform transform)
    {
        int count = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the index-th active direct child, or null when there are fewer active children.
    /// </summary>
    public static Transform GetActiveChild(this Transform transform, int index)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                if (index == 0)
                {
                    return child;
                }
                index--;
            }
        }
        return null;
    }

    public static void DeleteAllChildren(this Transform transform)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }
}
