using UnityEngine;

/// <summary>
/// Declares PathManager, a component whose Start and Update bodies are empty.
/// </summary>
public class PathManager : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
