/*
 * In the editor, draws red gizmo lines that join this object's child transforms in hierarchy
 * order, tracing a path.
 */
using UnityEngine;
using System;

public class PathShow : MonoBehaviour
{
    public Transform[] Nodes;

    private void OnDrawGizmos()
    {
        Nodes = transform.GetComponentsInChildren<Transform>();




        // The filter drops the root by comparing names, so any child with the same name as this
        // object is dropped too.
        Transform[] nodes = Array.FindAll(Nodes, (child) =>
        {
            if (child.name != name)
            {
                return true;
            }
            else
                return false;

        });

        Gizmos.color = Color.red;

        for (int i = 0; i < nodes.Length - 1; i++)
        {
            Gizmos.DrawLine(nodes[i].position, nodes[i + 1].position);

        }


    }

}
