using UnityEngine;

public static class ComponentExtension
{
    /// <summary>
    /// The component's node as a RectTransform (every UI node has one).
    /// </summary>
    public static RectTransform rectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }
}
