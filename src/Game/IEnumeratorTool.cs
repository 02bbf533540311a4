using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that has no MonoBehaviour of its own.
/// </summary>
public static class IEnumeratorTool
{
    private class Runner : MonoBehaviour
    {
    }

    private static Runner runner;

    public static Coroutine StartCoroutine(IEnumerator routine)
    {
        if (runner == null)
        {
            runner = new GameObject("IEnumeratorTool").AddComponent<Runner>();
        }
        return runner.StartCoroutine(routine);
    }
}
